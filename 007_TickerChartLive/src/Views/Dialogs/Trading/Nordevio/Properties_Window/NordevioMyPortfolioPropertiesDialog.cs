/*
 * Runs a modal settings dialog for a portfolio view. A list on the left picks one of three
 * sections, and the group box on the right shows the matching panel. Each panel is created on
 * first use and shares the one properties object passed to the constructor. Switching sections and
 * pressing OK both call GetProperties on every panel created so far, so pending edits are written
 * back before panels reload or the dialog closes. The combo box at the bottom picks the apply
 * scope. Choosing its second entry asks a yes/no question and, on Yes, swaps in a fresh properties
 * object and closes with OK.
 */
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.Nordevio.Properties_Controls;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio.Properties_Window
{
    public class NordevioMyPortfolioPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Starts as CurrentView in the constructor. Only the combo box handler (index 0) or an
        /// outside caller changes it.
        /// </summary>
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// The object all three panels edit. It is replaced only by the combo box handler, which
        /// closes the dialog straight after, so the panels never outlive the instance they were
        /// built with.
        /// </summary>
        private clsNordevioMyPortfolioProperties _properties;
        internal CustomComboBox CmboApplyPropertiesTo;
        internal CustomButton btnOk;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpGeneral;
        internal CustomListBox lstSettings;
        /// <summary>
        /// Stays null until the section list first asks for it through the lazy property below. The
        /// save steps test this field rather than the property, so they never create a panel just
        /// to save it.
        /// </summary>
        private NordevioMyPortfolioColumnsColorControl _nordevioMyPortfolioColumnsColorControl;
        private NordevioMyPortfolioEditSelectedColumnsControl _nordevioMyPortfolioEditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl _columnsSummaryPropertiesControl;
        private System.ComponentModel.IContainer components;

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return _applyProperties;
            }
            set
            {
                _applyProperties = value;
            }
        }

        /// <summary>
        /// Takes an item Name key ("ColumnsBackColor", "MyPortfolioColumnsColor" or
        /// "ColumnsSummaryPropertiesControl"), not the translated text. A key not in the list is
        /// ignored and the current selection stays.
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
        /// Going through the lazy property builds the summary panel if it does not exist yet, so
        /// this can be set before any section was shown.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                ColumnsSummaryPropertiesControl.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                ColumnsSummaryPropertiesControl.CurrentColumn = value;
            }
        }

        public clsNordevioMyPortfolioProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        /// <summary>
        /// Order matters: both designer methods must create the controls before the text, items and
        /// mirroring steps touch them. The scope is reset to CurrentView here to match combo box
        /// index 0, which SetControlsProperties selects.
        /// </summary>
        public NordevioMyPortfolioPropertiesDialog(clsNordevioMyPortfolioProperties properties)
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;

            InitializeComponent();
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            _properties = properties;

            _applyProperties = ApplyPropertiesTo.CurrentView;
            this.SetControlsDirection();
            this.SetControlsText();

            this.SetControlsProperties();
            this.UpdateLayout();
        }

        /// <summary>
        /// Creates the child controls and wires their events before sizing them. Layout fits the
        /// 710x620 client area: the list spans x 10 to 185 and the group box x 191 to 702. The
        /// Cancel button at 627 plus width 75 also ends at 702, so its right edge lines up with the
        /// group box. OK sits 6 px to its left.
        /// </summary>
        private void InitDesigner()
        {
            this.CmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOk = new CustomButton();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.grpGeneral = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(lstSettings_CurCellChanged);
            this.SuspendLayout();
            // 
            // cmboApplyPropertiesTo
            // 
            this.CmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.CmboApplyPropertiesTo.Location = new Point(7, 586);
            this.CmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            this.CmboApplyPropertiesTo.SelectedIndex = -1;
            this.CmboApplyPropertiesTo.SelectedItem = null;
            this.CmboApplyPropertiesTo.Size = new Size(288, 23);
            this.CmboApplyPropertiesTo.TabIndex = 15;
            this.CmboApplyPropertiesTo.NonResizableFont = true;
            // Every change of scope goes through this handler. Index 0 keeps the current view, and
            // any other index triggers the confirmation.
            this.CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(546, 585);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 22);
            this.btnOk.TabIndex = 13;
            this.btnOk.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            // 
            // grpGeneral
            // 
            this.grpGeneral.BackColor = Color.Transparent;
            this.grpGeneral.FlatStyle = FlatStyle.Flat;
            this.grpGeneral.Location = new Point(191, 39);
            this.grpGeneral.Margin = new Padding(0);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Padding = new Padding(0);
            this.grpGeneral.Size = new Size(511, 530);
            this.grpGeneral.TabIndex = 11;
            this.grpGeneral.TabStop = false;
            // Caption text is kept as written; it is not run through the translation helper used
            // for the other labels.
            this.grpGeneral.Text = "E/nH|+R}7y";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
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
            this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            // 
            // NordevioMyPortfolioPropertiesWindow
            // 
            this.Controls.Add(this.CmboApplyPropertiesTo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only Arabic mode changes direction; in every other case the form keeps its default.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Each label comes from the translation helper, keyed by the string and number passed;
            // neither value is interpreted here.
            this.TitleText = TcTextTranslation.ArabizingFormText("F5Nj|+Bfz", 13);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText("i(0j|+ah*", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("p~yj|+i}K", 30);
        }

        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            // Order of these calls sets the list order. Note the pairing: the "ColumnsBackColor"
            // key opens the edit-selected-columns panel, and "MyPortfolioColumnsColor" opens the
            // columns color panel (see the section handler).
            this.AddNewWatchListToAvailableWatchlist("ColumnsBackColor", TcTextTranslation.ArabizingFormText("b.Iy|+slg", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("MyPortfolioColumnsColor", TcTextTranslation.ArabizingFormText("F'8j|+A}y", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("ColumnsSummaryPropertiesControl", TcTextTranslation.ArabizingFormText("m{j~}+61", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

            // Makes the first added section the initial selection.
            lstSettings.SelectedIndex = 0;

            // Index 0 stands for CurrentView and index 1 for the reset path. The combo box handler
            // depends on this order, so new entries must keep CurrentView first.
            this.CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentView), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("q|gj|+xaT", 87)));
            this.CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("Hj|+Oru", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("t5bj|+[H*", 88)));
            this.CmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// Mirrors the listed controls in Arabic mode only. Controls added later must be added to
        /// this array to be mirrored too.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(new Control[]{lstSettings, this.grpGeneral, CmboApplyPropertiesTo, btnOk, btnCancel}, false, false);
        }

        /// <summary>
        /// Wraps one section as a list item: Name holds the fixed key that the section handler and
        /// CurrentTab match on, and Text holds the visible label.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem customListBoxItem = new CustomListBoxItem();
            customListBoxItem.Name = settingKey;
            customListBoxItem.Text = settingName;
            customListBoxItem.Image = img;
            lstSettings.Items.Add(customListBoxItem);
        }

        /// <summary>
        /// Runs on every section change. It first saves each panel that already exists, so edits
        /// made in the panel being left are not lost when the panels reload below from the shared
        /// properties.
        /// </summary>
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string settingKey = e.Item.Name;

            this.grpGeneral.Padding = new Padding(0);
            this.grpGeneral.Margin = new Padding(0);

            if (this._nordevioMyPortfolioEditSelectedColumnsControl != null)
            {
                this._nordevioMyPortfolioEditSelectedColumnsControl.GetProperties();
            }

            if (this._nordevioMyPortfolioColumnsColorControl != null)
            {
                this._nordevioMyPortfolioColumnsColorControl.GetProperties();
            }


            if (this._columnsSummaryPropertiesControl != null)
            {
                this._columnsSummaryPropertiesControl.GetProperties();
            }

            // All three panels are attached to the group box, refreshed from the shared properties
            // and hidden. The branch below then shows and refreshes just the chosen one, so only
            // one panel is visible at a time.
            this.grpGeneral.Controls.Add(this.NordevioMyPortfolioColumnsColorControl);
            NordevioMyPortfolioColumnsColorControl.SetProperties();
            NordevioMyPortfolioColumnsColorControl.Visible = false;

            this.grpGeneral.Controls.Add(this.NordevioMyPortfolioEditSelectedColumnsControl);
            NordevioMyPortfolioEditSelectedColumnsControl.ReloadProperties();
            NordevioMyPortfolioEditSelectedColumnsControl.Visible = false;

            grpGeneral.Controls.Add(this.ColumnsSummaryPropertiesControl);
            // Column info is rebuilt from VisibleColumns each time, so the summary panel reflects
            // whatever VisibleColumns holds after the save step above.
            ColumnsSummaryPropertiesControl.SetProperties(NordevioAvailableCoumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
            ColumnsSummaryPropertiesControl.Visible = false;

            // An unknown key matches no branch and leaves every panel hidden.
            if (settingKey == "MyPortfolioColumnsColor")
            {
                this.NordevioMyPortfolioColumnsColorControl.Visible = true;
                NordevioMyPortfolioColumnsColorControl.SetProperties();
            }
            else if (settingKey == "ColumnsBackColor")
            {
                this.NordevioMyPortfolioEditSelectedColumnsControl.Visible = true;
                NordevioMyPortfolioEditSelectedColumnsControl.ReloadProperties();
            }
            else if (settingKey == "ColumnsSummaryPropertiesControl")
            {
                this.ColumnsSummaryPropertiesControl.Visible = true;

                ColumnsSummaryPropertiesControl.SetProperties(NordevioAvailableCoumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
            }
        }

        /// <summary>
        /// Index 0 just records CurrentView. Any other index asks the yes/no question first.
        /// Answering anything but Yes puts the combo back to index 0 without raising this event
        /// again, so the handler does not run twice.
        /// </summary>
        private void cmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.CurrentView;
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("?Aj|+61", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("4o>j|+?z,", 85)), this, false) != DialogResult.Yes)
            {
                this.CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                this.CmboApplyPropertiesTo.Refresh();
                return;
            }

            // A new default properties object replaces the edited one and the dialog closes with
            // OK. Callers reading Properties then get the fresh object, and any edits made in the
            // panels are dropped.
            _properties = new clsNordevioMyPortfolioProperties();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds the panel once, bound to the current properties object, placed at the group box
        /// origin and sized to match it. Later calls return the same instance.
        /// </summary>
        private NordevioMyPortfolioColumnsColorControl NordevioMyPortfolioColumnsColorControl
        {
            get
            {
                if (_nordevioMyPortfolioColumnsColorControl != null)
                    return _nordevioMyPortfolioColumnsColorControl;

                _nordevioMyPortfolioColumnsColorControl = new NordevioMyPortfolioColumnsColorControl(_properties);
                _nordevioMyPortfolioColumnsColorControl.Padding = new Padding(0);
                _nordevioMyPortfolioColumnsColorControl.Margin = new Padding(0);
                _nordevioMyPortfolioColumnsColorControl.Location = new Point(0, 0);
                _nordevioMyPortfolioColumnsColorControl.Size = this.grpGeneral.Size;
                _nordevioMyPortfolioColumnsColorControl.BackColor = Color.Transparent;
                return this._nordevioMyPortfolioColumnsColorControl;
            }
        }

        private NordevioMyPortfolioEditSelectedColumnsControl NordevioMyPortfolioEditSelectedColumnsControl
        {
            get
            {
                if (_nordevioMyPortfolioEditSelectedColumnsControl != null)
                    return _nordevioMyPortfolioEditSelectedColumnsControl;

                this._nordevioMyPortfolioEditSelectedColumnsControl = new NordevioMyPortfolioEditSelectedColumnsControl(_properties);
                _nordevioMyPortfolioEditSelectedColumnsControl.Padding = new Padding(0);
                _nordevioMyPortfolioEditSelectedColumnsControl.Margin = new Padding(0);
                _nordevioMyPortfolioEditSelectedColumnsControl.Location = new Point(0, 0);
                _nordevioMyPortfolioEditSelectedColumnsControl.Size = this.grpGeneral.Size;
                _nordevioMyPortfolioEditSelectedColumnsControl.BackColor = Color.Transparent;
                return this._nordevioMyPortfolioEditSelectedColumnsControl;
            }
        }

        /// <summary>
        /// Unlike the other two panels, this one is built from the summary sub-object plus the
        /// column info derived from VisibleColumns at the time it is created.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl
        {
            get
            {
                if (_columnsSummaryPropertiesControl != null)
                    return _columnsSummaryPropertiesControl;

                this._columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(_properties.ColumnsSummaryProperties, NordevioAvailableCoumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
                _columnsSummaryPropertiesControl.Padding = new Padding(0);
                _columnsSummaryPropertiesControl.Margin = new Padding(0);
                _columnsSummaryPropertiesControl.Location = new Point(0, 0);
                _columnsSummaryPropertiesControl.Size = this.grpGeneral.Size;
                _columnsSummaryPropertiesControl.BackColor = Color.Transparent;
                return this._columnsSummaryPropertiesControl;
            }
        }

        /// <summary>
        /// Saves only panels that were created; a section never opened has no edits to write.
        /// Setting DialogResult ends the modal loop, and the caller then reads Properties.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._nordevioMyPortfolioEditSelectedColumnsControl != null)
            {
                this._nordevioMyPortfolioEditSelectedColumnsControl.GetProperties();
            }

            if (this._nordevioMyPortfolioColumnsColorControl != null)
            {
                this._nordevioMyPortfolioColumnsColorControl.GetProperties();
            }

            if (this._columnsSummaryPropertiesControl != null)
            {
                this._columnsSummaryPropertiesControl.GetProperties();
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Nothing is saved here, so panel edits not yet written back by a section switch are not
        /// applied.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Releases the designer container before the base form disposes its controls.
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
        /// Builds the designer container and sets the form's base size. The 710x620 client size is
        /// the frame that the positions in InitDesigner are laid out for.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            //
            // NordevioMyPortfolioPropertiesWindow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "w/vj|+W;l";

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
