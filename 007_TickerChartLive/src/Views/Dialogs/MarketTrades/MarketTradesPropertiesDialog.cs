/*
 * Shows the properties dialog for a market trades view. A list on the left picks one of four
 * settings pages (columns setup, columns color, grid format, columns summary), and the chosen page
 * is shown alone inside a group box on the right. Every page is created lazily and bound to the
 * clsMarketTradesProperties object given to the constructor. Pages load from that object through
 * SetProperties or ReloadProperties and write edits back through GetProperties; switching pages
 * and pressing OK both collect edits from every page built so far. A combo box chooses between all
 * symbols and the selected view, and confirming the second choice swaps in a new default
 * properties object and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using FenvoVo.CustomControls.ComboBox;
using ObtaRia;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.ColumnsSummary;
using Common;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.MarketTrades;

namespace TickerChartLive.Views.Dialogs.MarketTrades
{

    /// <summary>
    /// Properties and ApplyProperties hold the results a caller can read once the dialog has
    /// closed; CurrentTab and the two ColumnsSummary setters preset the view before it is shown.
    /// </summary>
    public class MarketTradesPropertiesDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Nothing in this class assigns this container, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.Container components;

        private FenvoVo.CustomControls.CustomListBox _LstSettings;
        private FenvoVo.CustomControls.CustomGroupBox _GroupOptionSetting;
        private CustomComboBox _CmboApplyPropertiesTo;
        private FenvoVo.CustomControls.CustomButton.CustomButton _btnOK;
        private FenvoVo.CustomControls.CustomButton.CustomButton _btnCancel;

        #region  Windows Form Designer generated code 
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
        /// Sets only form-level settings such as the 710x620 client size and the caption; the child
        /// controls are created afterwards in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MarketTradesPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "MarketTradesPropertiesDialog";
            this.ShowIcon = false;
            this.Text = "Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private ApplyPropertiesTo _ApplyProperties;  //Privates
        /// <summary>
        /// Starts as ALL_Symbols in the constructor and is set again only by the combo handler when
        /// index 0 is chosen.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return _ApplyProperties; //Returns
            }
            //SET APPLY TO 

            set
            {
                _ApplyProperties = value; //set
            }
        }

        private clsMarketTradesProperties _Properties;
        /// <summary>
        /// Read-only; returns the constructor's object unless the "Selected View Only" choice
        /// replaced it with a new default one.
        /// </summary>
        public clsMarketTradesProperties Properties
        {
            get
            {
                return _Properties;
            }
        }

        //SET Current TAB
        public string CurrentTab
        {
            set
            {
                // A name that matches none of the four page keys is ignored and the current
                // selection stays.
                if (_LstSettings.Items.ContainsName(value))
                {
                    _LstSettings.SelectedItem = _LstSettings.Items[value];
                }

            }
        }


        //SET Current Row For ColumnsSummary
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                // Going through the factory creates the summary page on first use from
                // _Properties, so this works before that page has ever been shown and the value
                // lands on the same instance that is displayed later.
                _ColumnsSummaryPropertiesControl().CurrentRow = value;
            }
        }


        //SET Current Column For ColumnsSummary
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                _ColumnsSummaryPropertiesControl().CurrentColumn = value;
            }
        }



        public MarketTradesPropertiesDialog(clsMarketTradesProperties properties)
        {

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;  //Show In The middle

            // InitializeComponent must run before InitDesigner, which adds the child controls to
            // the already configured form; every later step in the constructor relies on those
            // controls existing.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;        //No Resizeable
            ShowMaxButton = false;      //No Maximize
            ShowMinButton = false;      //No Minimize
            // _Properties is assigned before SetControlsProperties selects the first list entry,
            // so any page built from that selection has a data object to bind to.
            _Properties = properties;   //set data

            ApplyProperties = ApplyPropertiesTo.ALL_Symbols;


            // Direction and texts are set before the list and combo are filled, and UpdateLayout
            // runs last so mirroring works on controls already at their final positions.
            SetControlsDirection();  //Set Direction

            SetControlsText();  //Set Text
            SetControlsProperties(); //SetProperties
            UpdateLayout();  //Update Layout

        }


        /// <summary>
        /// Builds the list, group box, combo and both buttons and wires their handlers. The
        /// geometry fits the 710-pixel client width: the list spans x 10 to 185, the group 191 to
        /// 702, and the buttons 546 to 621 and 627 to 702, so Cancel's right edge lines up with the
        /// group box.
        /// </summary>
        private void InitDesigner()
        {
            _LstSettings = new FenvoVo.CustomControls.CustomListBox();

            _LstSettings.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(LstSettings_CurCellChanged);
            _GroupOptionSetting = new FenvoVo.CustomControls.CustomGroupBox();
            _CmboApplyPropertiesTo = new CustomComboBox();
            _btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            _btnOK.Click += new EventHandler(btnOK_Click);
            _btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            _btnCancel.Click += new EventHandler(btnCancel_Click);
            this.SuspendLayout();
            _LstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor; //This Improves the quality of the font
            _LstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _LstSettings.ItemWidth = 0;
            _LstSettings.Location = new System.Drawing.Point(10, 39);
            _LstSettings.MultiSelect = false;
            _LstSettings.Name = "_LstSettings";
            _LstSettings.Padding = new System.Windows.Forms.Padding(4);
            _LstSettings.SelectedIndex = -1;
            _LstSettings.SelectedItem = null;
            _LstSettings.ShowTick = false;
            _LstSettings.ShowVerticalScroll = true;
            _LstSettings.Size = new System.Drawing.Size(175, 530);
            _LstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            _LstSettings.TickImage = null;

            _LstSettings.NonResizableFont = true;

            _GroupOptionSetting.BackColor = Color.Transparent;
            _GroupOptionSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _GroupOptionSetting.Location = new System.Drawing.Point(191, 39);
            _GroupOptionSetting.Margin = new System.Windows.Forms.Padding(0);
            _GroupOptionSetting.Name = "GroupOptionSetting";
            _GroupOptionSetting.Padding = new System.Windows.Forms.Padding(0);
            // Every page factory copies this 511x530 size, so each page fills the box.
            _GroupOptionSetting.Size = new System.Drawing.Size(511, 530);
            _GroupOptionSetting.TabStop = false;
            _GroupOptionSetting.Text = "Status bar";
            _CmboApplyPropertiesTo.BackColor = Color.Transparent;
            _CmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 584);
            _CmboApplyPropertiesTo.Name = "_CmboApplyPropertiesTo";
            _CmboApplyPropertiesTo.SelectedIndex = -1;
            _CmboApplyPropertiesTo.SelectedItem = null;
            _CmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
            _CmboApplyPropertiesTo.NonResizableFont = true;
            // The combo raises its own selection event, which drives the all-symbols versus
            // selected-view logic.
            _CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);

            _btnOK.Location = new System.Drawing.Point(546, 585);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new System.Drawing.Size(75, 22);
            _btnOK.NonResizableFont = true;

            _btnCancel.Location = new System.Drawing.Point(627, 585);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 22);
            _btnCancel.NonResizableFont = true;

            this.Controls.Add(_LstSettings);
            this.Controls.Add(_GroupOptionSetting);
            this.Controls.Add(_CmboApplyPropertiesTo);
            this.Controls.Add(_btnOK);
            this.Controls.Add(_btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }





        //=========================== Set Direction,Text && Properties =======================================
        private void SetControlsDirection()
        {
            // Only Arabic mode changes the direction; otherwise the form keeps its default.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Properties", 0);
            _btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            _LstSettings.Width = _LstSettings.Width;

            // Each key given here must match a case in LstSettings_CurCellChanged's switch, and
            // the order of these calls fixes the list order, with "Columns" at index 0.
            this.AddNewWatchListToAvailableWatchlist("Columns", TcTextTranslation.ArabizingFormText("Columns Setup", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Columns Color", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("GridFormat", TcTextTranslation.ArabizingFormText("Grid Format", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_GridFormat);
            this.AddNewWatchListToAvailableWatchlist("ColumnsSummary", TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

            // Index 0 is the "Columns" entry added above.
            _LstSettings.SelectedIndex = 0;


            // The first item's value is ALL_Symbols converted to a string and the second is the
            // literal "SelectedView"; the handler checks only the index, with 0 meaning all
            // symbols and any other index the selected view.
            _CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ALL_Symbols), TcTextTranslation.ArabizingFormText("All Symbols", 87)));
            _CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("SelectedView", TcTextTranslation.ArabizingFormText("Selected View Only", 88))); //Arabize
            _CmboApplyPropertiesTo.SelectedIndex = 0;
        }

        //HANDLING DESIGN MODE (RTL && LTR) EN VIEWS DIALOG
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Runs only in Arabic mode, after the controls have their left-to-right positions.
            Common.ControlMirroringUtils.MirrorControls(
                new Control[]{
                    _LstSettings,
                    _GroupOptionSetting,
                    _CmboApplyPropertiesTo,
                    _btnOK,
                    _btnCancel}, false, false);
        }





        //Add New Setting List
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            // Name holds the key the page switch compares against; Text is the translated caption
            // the user sees.
            CustomListBoxItem lstListItem = new CustomListBoxItem();
            lstListItem.Name = settingKey;
            lstListItem.Text = settingName;
            lstListItem.Image = img;
            _LstSettings.Items.Add(lstListItem);
        }
        //CHANGE SELECTED CELL IN LST
        private void LstSettings_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            // The item's Name is one of the four keys added in SetControlsProperties.
            string key = e.Item.Name; //get Item

            _GroupOptionSetting.Padding = new Padding(0);  //Remove The Default Values
            _GroupOptionSetting.Margin = new Padding(0);   //Remove The Default Values

            //Refresh Values
            if (_Grid_AdvanceFormat_Control != null)
            {
                // Before anything is rebuilt, each page that already exists writes its edits back
                // into the shared properties, so the reloads below start from those values. On the
                // first selection all four pages are still null and nothing is saved.
                _Grid_AdvanceFormat_Control.GetProperties();
            }
            if (_ColumnEdit_Control != null)
            {
                _ColumnEdit_Control.GetProperties();
            }
            if (_ColumnColor_Control != null)
            {
                _ColumnColor_Control.GetProperties();
            }
            if (_ColumnsSummaryPropertiesControlControl != null)
            {
                _ColumnsSummaryPropertiesControlControl.GetProperties();
            }





            //COLORS               
            _ColumnColor_Control = _ColumnColorControl();
            // Each factory returns its cached page once built, so a page is created only on the
            // first selection; afterwards the same instance is added again, reloaded from the
            // properties and hidden.
            _GroupOptionSetting.Controls.Add(_ColumnColorControl());
            _ColumnColor_Control.SetProperties();
            _ColumnColor_Control.Visible = false;

            //AdvanceFormat
            _Grid_AdvanceFormat_Control = _AdvanceFormattingControl();
            _GroupOptionSetting.Controls.Add(_AdvanceFormattingControl());
            _Grid_AdvanceFormat_Control.SetProperties();
            _Grid_AdvanceFormat_Control.Visible = false;

            //Edit  Columns
            _ColumnEdit_Control = _ColumnEditControl();
            _GroupOptionSetting.Controls.Add(_ColumnEditControl());
            _ColumnEdit_Control.ReloadProperties();
            _ColumnEdit_Control.Visible = false;

            //Summary
            _ColumnsSummaryPropertiesControlControl = _ColumnsSummaryPropertiesControl();
            _GroupOptionSetting.Controls.Add(_ColumnsSummaryPropertiesControl());
            // The summary page gets a column list recomputed from the current
            // Properties.VisibleColumns on every selection, with captions looked up under
            // "Marketwatch".
            _ColumnsSummaryPropertiesControlControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions("Marketwatch", AvailableColumnsService.Instance.GetColumnsInfo(Properties.VisibleColumns)));
            _ColumnsSummaryPropertiesControlControl.Visible = false;



            //Display the selected Control
            switch (key)
            {


                // All four pages sit at (0,0) in the group box, so only the one whose key matches
                // is made visible. The selected page is loaded a second time here, and a key with
                // no case leaves every page hidden.
                case "ColumnsColor":


                    _ColumnColor_Control.Visible = true;
                    _ColumnColor_Control.SetProperties();
                    break;

                case "GridFormat":

                    _Grid_AdvanceFormat_Control.Visible = true;
                    _Grid_AdvanceFormat_Control.SetProperties();
                    break;

                case "Columns":
                    _ColumnEdit_Control.Visible = true;
                    _ColumnEdit_Control.ReloadProperties();
                    break;

                case "ColumnsSummary":
                    _ColumnsSummaryPropertiesControlControl.Visible = true;
                    _ColumnsSummaryPropertiesControlControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions("Marketwatch", Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnsInfo(Properties.VisibleColumns)));
                    break;
            }
        }


        /// <summary>
        /// Fires when the apply-to choice changes.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "All Symbols"; any other index is handled as the selected view.
            if (_CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.ALL_Symbols;
            }
            else
            {
                // Asks for confirmation before the selected-view settings replace the list
                // settings.
                DialogResult dialogResult = FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Are you sure ?", 0), "", TcTextTranslation.ArabizingFormText("This will reset all the list settings and will use the Selected View Settings", 85)), this);  
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {

                    // On Yes no page's GetProperties is called. The pages keep working on the
                    // object they were built with, and only this new default object is exposed
                    // through Properties.
                    clsMarketTradesProperties newProperties = new clsMarketTradesProperties();
                    this._Properties = newProperties;
                    
                    // Setting DialogResult to OK and then closing hands the new object to the
                    // caller at once.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();



                }
                else
                {
                    //Reset
                    _CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    // On No the combo goes back to "All Symbols" through
                    // SelectedIndexWithoutEvetns, and ApplyProperties is left as it was.
                    _CmboApplyPropertiesTo.Refresh();
                }

            }
        }

        //===================================== PROPERTIES CONTORLS ================================================


        //Columns Properties
        private MarketTradesGridAdvanceFormatControl _Grid_AdvanceFormat_Control;
        /// <summary>
        /// Lazy factory: the first call builds the page against the _Properties current at that
        /// moment, and later calls return the cached instance, which keeps that binding.
        /// </summary>
        private MarketTradesGridAdvanceFormatControl _AdvanceFormattingControl()
        {
            if (_Grid_AdvanceFormat_Control != null)
                return _Grid_AdvanceFormat_Control;  //Return old

            _Grid_AdvanceFormat_Control = new MarketTradesGridAdvanceFormatControl(this._Properties); //Set New

            _Grid_AdvanceFormat_Control.Padding = new Padding(0);  //Remove The Default Values
            _Grid_AdvanceFormat_Control.Margin = new Padding(0);   //Remove The Default Values
            _Grid_AdvanceFormat_Control.Location = new System.Drawing.Point(0, 0);  //Set Position
            // Copies the group box size at creation, 511x530 with the values set in InitDesigner.
            _Grid_AdvanceFormat_Control.Size = _GroupOptionSetting.Size;
            _Grid_AdvanceFormat_Control.BackColor = System.Drawing.Color.Transparent;
            return _Grid_AdvanceFormat_Control;
        }

        //Columns Colors
        private MarketTradesColumnsColorControl _ColumnColor_Control;
        /// <summary>
        /// Same lazy pattern as the grid format page, bound to _Properties on the first call.
        /// </summary>
        private MarketTradesColumnsColorControl _ColumnColorControl()
        {
            if (_ColumnColor_Control != null)
                return _ColumnColor_Control;  //Return old

            _ColumnColor_Control = new MarketTradesColumnsColorControl(this._Properties); //Set New
            _ColumnColor_Control.Padding = new Padding(0);  //Remove The Default Values
            _ColumnColor_Control.Margin = new Padding(0);   //Remove The Default Values
            _ColumnColor_Control.Location = new System.Drawing.Point(0, 0);  //Set Position
            _ColumnColor_Control.Size = _GroupOptionSetting.Size;
            _ColumnColor_Control.BackColor = System.Drawing.Color.Transparent;
            return _ColumnColor_Control;
        }

        //Columns Edit
        private MarketTradesEditSelectedColumnsControl _ColumnEdit_Control;
        /// <summary>
        /// Same lazy pattern; this page loads through ReloadProperties rather than SetProperties.
        /// </summary>
        private MarketTradesEditSelectedColumnsControl _ColumnEditControl()
        {
            if (_ColumnEdit_Control != null)
                return _ColumnEdit_Control;  //Return old

            _ColumnEdit_Control = new MarketTradesEditSelectedColumnsControl(this._Properties); //Set New
            _ColumnEdit_Control.Padding = new Padding(0);  //Remove The Default Values
            _ColumnEdit_Control.Margin = new Padding(0);   //Remove The Default Values
            _ColumnEdit_Control.Location = new System.Drawing.Point(0, 0);  //Set Position
            _ColumnEdit_Control.Size = _GroupOptionSetting.Size;
            _ColumnEdit_Control.BackColor = System.Drawing.Color.Transparent;
            return _ColumnEdit_Control;
        }

        //Columns Summary
        private ColumnsSummaryPropertiesControl _ColumnsSummaryPropertiesControlControl;
        /// <summary>
        /// Built from the ColumnsSummaryProperties part of the shared object plus column info for
        /// the current visible columns, taken once at creation.
        /// </summary>
        private ColumnsSummaryPropertiesControl _ColumnsSummaryPropertiesControl()
        {
            if (_ColumnsSummaryPropertiesControlControl != null)
                return _ColumnsSummaryPropertiesControlControl;  //Return old

            _ColumnsSummaryPropertiesControlControl = new ColumnsSummaryPropertiesControl(this._Properties.ColumnsSummaryProperties, AvailableColumnsService.Instance.GetColumnsInfo(Properties.VisibleColumns)); //Set New

            _ColumnsSummaryPropertiesControlControl.Padding = new Padding(0);  //Remove The Default Values
            _ColumnsSummaryPropertiesControlControl.Margin = new Padding(0);   //Remove The Default Values
            _ColumnsSummaryPropertiesControlControl.Location = new System.Drawing.Point(0, 0);  //Set Position
            _ColumnsSummaryPropertiesControlControl.Size = _GroupOptionSetting.Size;
            _ColumnsSummaryPropertiesControlControl.BackColor = System.Drawing.Color.Transparent;
            return _ColumnsSummaryPropertiesControlControl;
        }

        /// <summary>
        /// Every page that exists, the summary page included, writes its edits back here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // After any list entry has been selected all four pages exist; before that, only a
            // summary page created through the ColumnsSummary setters is saved.
            if (_ColumnEdit_Control != null)
            {
                _ColumnEdit_Control.GetProperties();
            }
            if (_ColumnsSummaryPropertiesControlControl != null)
            {
                _ColumnsSummaryPropertiesControlControl.GetProperties();
            }
            if (_ColumnColor_Control != null)
            {
                _ColumnColor_Control.GetProperties();
            }

            if (_Grid_AdvanceFormat_Control != null)
            {
                _Grid_AdvanceFormat_Control.GetProperties();
            }
            // Setting DialogResult on a modally shown form closes it with this result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This handler writes nothing back, but edits already saved while switching pages stay
            // in the shared properties object.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
