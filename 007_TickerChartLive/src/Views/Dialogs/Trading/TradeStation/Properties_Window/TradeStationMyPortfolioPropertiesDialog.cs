/*
 * Builds a modal settings dialog for the TradeStation portfolio view. A list on the left picks
 * which page fills the group box: edit selected columns, columns colour, or columns summary. All
 * three page controls are created lazily and hold the same TradeStationMyPortfolioProperties
 * instance given to the constructor. Whenever the page changes or OK is pressed, each existing
 * page first writes its edits back into that instance. Then the pages reload from it, so a change
 * on one page shows on the others. The combo box beside the buttons either keeps the current scope
 * or, after a yes/no prompt, swaps in a fresh default properties object and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation.Properties_Window
{
    public class TradeStationMyPortfolioPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Backing field for ApplyProperties. The constructor starts it at
        /// ApplyPropertiesTo.Current, and choosing the first combo item resets it to that value.
        /// </summary>
        private ApplyPropertiesTo applyProperties;
        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return this.applyProperties;
            }
            set
            {
                this.applyProperties = value;
            }
        }

        /// <summary>
        /// Write-only. It selects the list item whose Name equals the value; an unknown name is
        /// ignored and the current page stays selected.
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
        /// Write-only pass-through to the summary page. It goes through the lazy getter, so it
        /// works even before that page has been shown.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                this.GetColumnsSummaryPropertiesControl().CurrentRow = value;
            }
        }

        /// <summary>
        /// Same lazy pass-through as ColumnsSummaryCurrentRow, for the current column.
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                this.GetColumnsSummaryPropertiesControl().CurrentColumn = value;
            }
        }

        /// <summary>
        /// The object every page edits in place. It is replaced only when the second combo option
        /// is confirmed.
        /// </summary>
        private TradeStationMyPortfolioProperties myPortfolioProperties;

        /// <summary>
        /// Read by the caller after the dialog closes to get the edited or replaced properties.
        /// </summary>
        public TradeStationMyPortfolioProperties Properties
        {
            get
            {
                return this.myPortfolioProperties;
            }
        }

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpSettings;
        internal CustomListBox lstSettings;
        /// <summary>
        /// The three page controls stay null until their getters first run; BtnOK_Click and the
        /// page-change handler skip any that are still null.
        /// </summary>
        private TradeStationMyPortfolioColumnsColorControl columnsColorControl;
        private TradeStationMyPortfolioEditSelectedColumnsControl editSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl columnsSummaryPropertiesControl;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Order matters: the controls must exist before texts and items are set, and
        /// myPortfolioProperties is assigned before SetControlsProperties. That method selects the
        /// first list item, which can lead into the page getters that read it.
        /// </summary>
        public TradeStationMyPortfolioPropertiesDialog(TradeStationMyPortfolioProperties properties)
        {
            bw.ajz.adtl();
            base.AutoScaleMode = AutoScaleMode.None;
            base.StartPosition = FormStartPosition.CenterParent;
            this.InitializeComponent();
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            this.myPortfolioProperties = properties;
            this.ApplyProperties = ApplyPropertiesTo.Current;
            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsProperties();
            this.UpdateLayout();
        }

        /// <summary>
        /// Creates and places the form's own controls and wires their events. It is laid out for
        /// the 710x620 client size set in InitializeComponent, with the buttons and combo along the
        /// bottom edge.
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.grpSettings = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // Selecting an item in the settings list is the only path that creates, adds and shows
            // the page controls.
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            this.SuspendLayout();
            this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.cmboApplyPropertiesTo.Name = bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899212405);
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            this.btnOK.Location = new Point(546, 585);
            this.btnOK.Name = bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682716441);
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = bv.ajj.tE1kD1vbB(2107136034 ^ 2107130800);
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            this.grpSettings.BackColor = Color.Transparent;
            this.grpSettings.FlatStyle = FlatStyle.Flat;
            this.grpSettings.Location = new Point(191, 39);
            this.grpSettings.Margin = new Padding(0);
            this.grpSettings.Name = bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508566451);
            this.grpSettings.Padding = new Padding(0);
            this.grpSettings.Size = new Size(511, 530);
            this.grpSettings.TabIndex = 11;
            this.grpSettings.TabStop = false;
            // The group box caption is set from an encoded string.
            this.grpSettings.Text = bv.ajj.tE1kD1vbB(886195031 ^ 886200419);
            this.lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58955634);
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
            base.Controls.Add(this.cmboApplyPropertiesTo);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.grpSettings);
            base.Controls.Add(this.lstSettings);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Only the form's RightToLeft flag is set here; control positions are mirrored separately
        /// in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Each visible text is passed with a numeric id to TcTextTranslation.ArabizingFormText
        /// along with its encoded default.
        /// </summary>
        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(784771252 ^ 784736344), 18);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(57449470 ^ 57442370), 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485159380), 30);
        }

        /// <summary>
        /// Adds the three page entries in order, then selects index 0 so a page is displayed on
        /// open. After that it fills the scope combo with two items, where index 0 means
        /// ApplyPropertiesTo.Current.
        /// </summary>
        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;
            this.AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(791952941 ^ 791946689), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140404723), 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(592191197 ^ 592184021), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996405651), 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(-(805057894) ^ -805054776), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424765655), 0), Main.CurrentTheme.Columns_Summary_Icon);
            // This selection is what first puts a page into grpSettings, if the list raises
            // ItemSelected for a programmatic change.
            this.lstSettings.SelectedIndex = 0;
            this.cmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.Current), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682716449), 87)));
            this.cmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768110166), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-618471139 ^ -618464607), 88)));
            // Selecting index 0 here makes CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged
            // take its first branch if the event fires. That only sets ApplyProperties to Current
            // and never opens the prompt.
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// In Arabic mode the listed controls are mirrored across the form so the settings list
        /// ends up on the right. Otherwise layout is left as designed.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            Common.ControlMirroringUtils.MirrorControls(new Control[] {
                this.lstSettings,
                this.grpSettings,
                this.cmboApplyPropertiesTo,
                this.btnOK,
                this.btnCancel
            }, false, false);
        }

        /// <summary>
        /// Builds one list entry. Name holds the key that LstSettings_CurCellChanged compares
        /// against, and Text holds the translated label shown to the user.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem customListBoxItem = new CustomListBoxItem();
            customListBoxItem.Name = settingKey;
            customListBoxItem.Text = settingName;
            customListBoxItem.Image = img;
            this.lstSettings.Items.Add(customListBoxItem);
        }

        /// <summary>
        /// First pulls edits from every existing page into myPortfolioProperties. Then it makes
        /// sure all three pages exist inside grpSettings, reloads each from the properties and
        /// hides them all. Finally it shows and reloads again only the page whose key matches the
        /// selected item's Name; a name matching none of them leaves every page hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string name = e.Item.Name;
            this.grpSettings.Padding = new Padding(0);
            this.grpSettings.Margin = new Padding(0);
            // Saving before any reload matters: the pages share one properties object, and
            // reloading first would drop unsaved edits from the page being left.
            if (!object.Equals(this.editSelectedColumnsControl, null))
            {
                this.editSelectedColumnsControl.GetProperties();
            }
            if (!object.Equals(this.columnsColorControl, null))
            {
                this.columnsColorControl.GetProperties();
            }
            if (!object.Equals(this.columnsSummaryPropertiesControl, null))
            {
                this.columnsSummaryPropertiesControl.GetProperties();
            }
            this.grpSettings.Controls.Add(this.GetColumnsColorControl());
            this.columnsColorControl.SetProperties();
            this.columnsColorControl.Visible = false;
            this.grpSettings.Controls.Add(this.GetEditSelectedColumnsControl());
            this.editSelectedColumnsControl.ReloadProperties();
            this.editSelectedColumnsControl.Visible = false;
            this.grpSettings.Controls.Add(this.GetColumnsSummaryPropertiesControl());
            // The summary page gets its column info from the current VisibleColumns, so columns
            // added or removed on the edit page carry over here.
            this.columnsSummaryPropertiesControl.SetProperties(TradeStationAvailableColumns.Instance.GetColumnsInfo(this.myPortfolioProperties.VisibleColumns));
            this.columnsSummaryPropertiesControl.Visible = false;
            if (object.Equals(name, bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200454750)))
            {
                this.columnsColorControl.Visible = true;
                this.columnsColorControl.SetProperties();
                return;
            }
            if (!object.Equals(name, bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1494321041)))
            {
                if (object.Equals(name, bv.ajj.tE1kD1vbB(102178807 ^ 102171557)))
                {
                    this.columnsSummaryPropertiesControl.Visible = true;
                    this.columnsSummaryPropertiesControl.SetProperties(TradeStationAvailableColumns.Instance.GetColumnsInfo(this.myPortfolioProperties.VisibleColumns));
                    return;
                }
                return;
            }
            this.editSelectedColumnsControl.Visible = true;
            this.editSelectedColumnsControl.ReloadProperties();
        }

        /// <summary>
        /// Index 0 only records the Current scope and keeps the dialog open. Any other index asks a
        /// yes/no question. On a non-Yes answer the combo goes back to index 0 without raising this
        /// event again. On Yes a new default TradeStationMyPortfolioProperties replaces the edited
        /// one and the dialog closes with OK.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.Current;
                return;
            }
            else
            {
                if (!(MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-(-326180897) ^ 326188821), 0), "", TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072517404), 85)), this, false) == DialogResult.Yes))
                {
                    // Setting the index through SelectedIndexWithoutEvetns avoids re-entering this
                    // handler. Refresh redraws the combo with the restored item.
                    this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.cmboApplyPropertiesTo.Refresh();
                    return;
                }
                // The page controls keep their reference to the old object; from here on only the
                // Properties getter returns the new one.
                this.myPortfolioProperties = new TradeStationMyPortfolioProperties();
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Lazy factory that builds the control once. It places it at the group box origin, sized
        /// to fill grpSettings, and binds it to myPortfolioProperties as it stands at that moment.
        /// </summary>
        private TradeStationMyPortfolioColumnsColorControl GetColumnsColorControl()
        {
            if (this.columnsColorControl != null)
            {
                return this.columnsColorControl;
            }
            this.columnsColorControl = new TradeStationMyPortfolioColumnsColorControl(this.myPortfolioProperties);
            this.columnsColorControl.Padding = new Padding(0);
            this.columnsColorControl.Margin = new Padding(0);
            this.columnsColorControl.Location = new Point(0, 0);
            this.columnsColorControl.Size = this.grpSettings.Size;
            this.columnsColorControl.BackColor = System.Drawing.Color.Transparent;
            return this.columnsColorControl;
        }

        /// <summary>
        /// Same lazy pattern as GetColumnsColorControl, for the column selection page.
        /// </summary>
        private TradeStationMyPortfolioEditSelectedColumnsControl GetEditSelectedColumnsControl()
        {
            if (this.editSelectedColumnsControl != null)
            {
                return this.editSelectedColumnsControl;
            }
            this.editSelectedColumnsControl = new TradeStationMyPortfolioEditSelectedColumnsControl(this.myPortfolioProperties);
            this.editSelectedColumnsControl.Padding = new Padding(0);
            this.editSelectedColumnsControl.Margin = new Padding(0);
            this.editSelectedColumnsControl.Location = new Point(0, 0);
            this.editSelectedColumnsControl.Size = this.grpSettings.Size;
            this.editSelectedColumnsControl.BackColor = System.Drawing.Color.Transparent;
            return this.editSelectedColumnsControl;
        }

        /// <summary>
        /// Same lazy pattern, but the summary control takes the summary sub-properties plus column
        /// info derived from VisibleColumns at the time it is created.
        /// </summary>
        private ColumnsSummaryPropertiesControl GetColumnsSummaryPropertiesControl()
        {
            if (this.columnsSummaryPropertiesControl != null)
            {
                return this.columnsSummaryPropertiesControl;
            }
            this.columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(this.myPortfolioProperties.ColumnsSummaryProperties, TradeStationAvailableColumns.Instance.GetColumnsInfo(this.myPortfolioProperties.VisibleColumns));
            this.columnsSummaryPropertiesControl.Padding = new Padding(0);
            this.columnsSummaryPropertiesControl.Margin = new Padding(0);
            this.columnsSummaryPropertiesControl.Location = new Point(0, 0);
            this.columnsSummaryPropertiesControl.Size = this.grpSettings.Size;
            this.columnsSummaryPropertiesControl.BackColor = System.Drawing.Color.Transparent;
            return this.columnsSummaryPropertiesControl;
        }

        /// <summary>
        /// Flushes each page that has been created into myPortfolioProperties before returning OK.
        /// Pages never created have no edits to save.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (!object.Equals(this.editSelectedColumnsControl, null))
            {
                this.editSelectedColumnsControl.GetProperties();
            }
            if (!object.Equals(this.columnsColorControl, null))
            {
                this.columnsColorControl.GetProperties();
            }
            if (!object.Equals(this.columnsSummaryPropertiesControl, null))
            {
                this.columnsSummaryPropertiesControl.GetProperties();
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel only sets the result. The shared properties object may already hold edits flushed
        /// by earlier page switches.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// dialog release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new Size(1920, 1040);
            this.Text = bv.ajj.tE1kD1vbB(769030715 ^ 769091087);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
