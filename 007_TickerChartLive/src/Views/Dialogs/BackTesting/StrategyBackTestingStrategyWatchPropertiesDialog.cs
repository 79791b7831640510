/*
 * Shows a fixed-size dialog for editing the strategy watch grid, with three pages picked from a
 * left-hand list: visible columns, column colors and advanced format. Each page is a user control
 * created lazily by its factory method and placed in the same group box, and only the page for the
 * selected entry is visible. The properties object passed to the constructor is the single target.
 * Every page switch and the OK button copy the editors' values back into it, and Properties
 * returns it. For Arabic the dialog switches to right-to-left and mirrors control positions. No
 * method here catches exceptions, so failures reach the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class StrategyBackTestingStrategyWatchPropertiesDialog : CustomDialogBox
    {
        #region Variables

        /// <summary>
        /// Properties object handed in by the caller. Editors write into it on page switches and on
        /// OK, and Properties returns it. The factories read it, so it must be set before the first
        /// page is built.
        /// </summary>
        private clsBackTesting_Screen_StrategyWatch_Properties _mainProperties;
        internal CustomListBox lstSettings;
        internal CustomGroupBox mainContentGroupBox;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        /// <summary>
        /// Freshly constructed instance created in the constructor. Its VisibleColumns and
        /// ColumnsColors are passed to the column and color editors alongside those of
        /// _mainProperties.
        /// </summary>
        private clsBackTesting_Screen_StrategyWatch_Properties _currentProperties;
        /// <summary>
        /// The three page editors are cached; each stays null until its factory first runs, and the
        /// null checks in the handlers skip harvesting from pages never built.
        /// </summary>
        private StrategyBackTesting_EditSelectedColumns _editColumns;
        private StrategyBackTestingEditColumnsColorsControl _editColumnsColors;
        private StrategyBackTestingStrategyWatchGridAdvanceFormatControl _advanceSetting;
        private IContainer components;
        #endregion

        #region Dialog Properties And "Constructor"

        #region Dialog Properties

        /// <summary>
        /// Current column on grid of Back Testing Strategy Watch .
        /// </summary>
        public string CurrentColumn
        {
            // Creates the color editor on demand if it does not exist yet, so the value reaches it
            // even before its page is selected. That factory reads _mainProperties and the group
            // box size, both set up by the constructor.
            set { EditColumnsColors().CurrentColumn = value; }
        }

        /// <summary>
        /// Properties of Back Testing Strategy Watch .
        /// </summary>
        public clsBackTesting_Screen_StrategyWatch_Properties Properties
        {
            get { return _mainProperties; }
        }

        /// <summary>
        /// Current Tab of the dialog from Column context Menu.
        /// </summary>
        public string CurrentTab
        {
            // Selects the entry whose Name matches: "EditColumns", "EditColumnsColors" or
            // "AdvanceSetting". Any other value is ignored and the current selection stays.
            set
            {
                if (lstSettings.Items.ContainsName(value))
                {
                    lstSettings.SelectedItem = lstSettings.Items[value];
                }
            }
        }
        #endregion

        #region Dialog "Constructor"

        /// <summary>
        /// Show Back Testing Column Dialog .
        /// </summary>
        /// <param name="properties"></param>
        public StrategyBackTestingStrategyWatchPropertiesDialog(clsBackTesting_Screen_StrategyWatch_Properties properties)
        {
            // _currentProperties is created first so the factories can read it. The AutoScaleMode
            // None set next is overwritten with Font by InitializeComponent. _mainProperties is
            // assigned before setControlsProperties, because selecting the first entry can reach
            // the factories that read it. UpdateLayout runs last to mirror the positions
            // InitDesigner set.
            this._currentProperties = new clsBackTesting_Screen_StrategyWatch_Properties();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // Build dialog UI instance
            InitializeComponent();

            // Init Designer for tis component
            InitDesigner();

            // Setting dialog to be unResizeble
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            //Init properties for this dialog for itslef
            _mainProperties = properties;

            //Setting right componets of dialog
            SetControlsDirection();

            //Nodify text of each control in dialog
            SetControlsText();

            // Setting right properties to controls of the dialog
            setControlsProperties();

            //Upade controls after some change
            UpdateLayout();
        }

        #endregion

        #endregion

        #region Methods
        #region Init

        /// <summary>
        /// This component Design and all its properties  .
        /// </summary>
        private void InitDesigner()
        {
            // Declaring some controls is this component

            // Listbox
            lstSettings = new CustomListBox();
            // ItemSelected is the only path that builds and switches pages, and the handler relies
            // on the Name keys of the entries.
            lstSettings.ItemSelected += lstSettings_CurCellChanged;
            // GroupBox
            mainContentGroupBox = new CustomGroupBox();
            // Buttons
            btnOK = new CustomButton();
            btnOK.Click += btnOK_Click;
            btnCancel = new CustomButton();
            btnCancel.Click += btnCancel_Click;

            //
            // Setting Controls properties
            //
            SuspendLayout();
            //
            // lstSettings
            // 
            lstSettings.BackColor = CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lstSettings.ItemWidth = 0;
            lstSettings.Location = new System.Drawing.Point(10, 39);
            lstSettings.MultiSelect = false;
            lstSettings.Name = "lstSettings";
            lstSettings.Padding = new System.Windows.Forms.Padding(4);
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new System.Drawing.Size(175, 530);
            lstSettings.TabIndex = 4;
            lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;
            // 
            // mainContentGroupBox
            // 
            mainContentGroupBox.BackColor = System.Drawing.Color.Transparent;
            mainContentGroupBox.FlatStyle = FlatStyle.Flat;
            mainContentGroupBox.Location = new System.Drawing.Point(191, 39);
            mainContentGroupBox.Margin = new Padding(0);
            mainContentGroupBox.Name = "mainContentGroupBox";
            mainContentGroupBox.Padding = new Padding(0);
            // Each page is sized to this group box when first created, so changing this Size
            // resizes every page.
            mainContentGroupBox.Size = new System.Drawing.Size(511, 530);
            mainContentGroupBox.TabIndex = 5;
            mainContentGroupBox.TabStop = false;
            mainContentGroupBox.Text = "mainContentGroupBox";
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(627, 585);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 6;
            btnCancel.NonResizableFont = true;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(546, 585);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            btnOK.TabIndex = 7;
            btnOK.NonResizableFont = true;
            // 
            // StrategyBackTestingStrategyWatchPropertiesDialog
            // 
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(mainContentGroupBox);
            Controls.Add(lstSettings);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Set direction of Arabic or English more.
        /// </summary>
        private void SetControlsDirection()
        {
            // Sets only the RightToLeft flag; control positions are mirrored in UpdateLayout.
            if (!Common.GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Modify text of controls depend on language.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Market Watch Properties", 0);
            btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }
        #endregion

        #region General Setting Properties

        /// <summary>
        /// Setting controls properties.
        /// </summary>
        private void setControlsProperties()
        {
            // Entry order fixes the indices: Edit Columns is index 0, so it is the page selected
            // at startup, followed by Columns Color and then Advanced Setting.
            lstSettings.Width = lstSettings.Width;
            // Edit columns
            AddNewWatchListToAvailableWatchlist(
                "EditColumns", TcTextTranslation.ArabizingFormText("Edit Columns", 37),
                CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            // Columns color
            AddNewWatchListToAvailableWatchlist(
                "EditColumnsColors", TcTextTranslation.ArabizingFormText("Columns Color", 66), CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            // Advanced setting
            AddNewWatchListToAvailableWatchlist(
                "AdvanceSetting", TcTextTranslation.ArabizingFormText("Advanced Setting", 35), CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            // Selected Index 
            lstSettings.SelectedIndex = 0;
        }

        /// <summary>
        /// Update and set cordinator for new controls.
        /// </summary>
        private void UpdateLayout()
        {
            // Non-Arabic returns early and keeps the designer positions. Otherwise each control is
            // mirrored with new X = Width - width - old X. With a Width of 710, lstSettings (X 10,
            // width 175) lands at 525 and the 511-wide group box at X 191 lands at 8, which puts
            // the list on the right.
            if (!Common.GlobalFlags.IsArabic)
                return;
            lstSettings.Location = new System.Drawing.Point(Width - lstSettings.Width - lstSettings.Location.X, lstSettings.Location.Y);
            mainContentGroupBox.Location = new System.Drawing.Point(Width - mainContentGroupBox.Width - mainContentGroupBox.Location.X, mainContentGroupBox.Location.Y);
            btnOK.Location = new System.Drawing.Point(Width - btnOK.Width - btnOK.Location.X, btnOK.Location.Y);
            btnCancel.Location = new System.Drawing.Point(Width - btnCancel.Width - btnCancel.Location.X, btnCancel.Location.Y);

        }
        #endregion

        #region Private member

        #region ListBox

        // Load ListBox with settings name
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, System.Drawing.Image img)
        {
            // Name is the key that CurrentTab and the selection handler look up; Text is the
            // translated caption.
            var watchItem = new CustomListBoxItem();

            watchItem.Name = settingKey;

            watchItem.Text = settingName;

            watchItem.Image = img;

            lstSettings.Items.Add(watchItem);
        }
        #endregion

        #region Controls Changed Setting

        // On change of list box item selected read right properties
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // Key of the newly chosen entry; it decides which page is shown at the end.
            var lstChangesKey = e.Item.Name;

            mainContentGroupBox.Padding = new Padding(0);
            mainContentGroupBox.Margin = new Padding(0);

            // Harvest first: before any page is refreshed, each existing editor writes its values
            // into _mainProperties, so edits on the page being left are kept. For example, columns
            // added on Edit Columns become _mainProperties.VisibleColumns here. The color page
            // below is then refreshed with that new list.
            if (_editColumns != null)
            {
                _mainProperties.VisibleColumns = _editColumns.GetProperties();
            }

            if (_editColumnsColors != null)
            {
                // The result of GetProperties is not used; the updated colors are read afterwards
                // from the editor's _columnsColors field.
                _editColumnsColors.GetProperties();
                _mainProperties.ColumnsColors = _editColumnsColors._columnsColors;
            }

            if (_advanceSetting != null)
            {
                // GetProperties is called for its effect only; this editor was constructed with
                // _mainProperties itself.
                _advanceSetting.GetProperties();
            }

            // Each factory returns the cached editor after its first call, so the repeated calls
            // return the same instance. On the first selection all three pages are created and
            // added at once, and each is refreshed from _mainProperties.
            _editColumns = EditColumns();
            mainContentGroupBox.Controls.Add(EditColumns());
            _editColumns.ReloadProperties();
            _editColumnsColors = EditColumnsColors();
            mainContentGroupBox.Controls.Add(EditColumnsColors());
            _editColumnsColors.SetProperties(_mainProperties.VisibleColumns);
            _advanceSetting = AdvancedSetting();
            mainContentGroupBox.Controls.Add(AdvancedSetting());
            _advanceSetting.SetProperties();

            // All pages are hidden, then only the one matching the key is shown and refreshed
            // again. An unknown key leaves no page visible.
            _editColumns.Visible = false;
            _editColumnsColors.Visible = false;
            _advanceSetting.Visible = false;
            if (lstChangesKey == "AdvanceSetting")
            {
                _advanceSetting.Visible = true;
                _advanceSetting.SetProperties();

            }
            else if (lstChangesKey == "EditColumnsColors")
            {
                _editColumnsColors.Visible = true;
                _editColumnsColors.SetProperties(_mainProperties.VisibleColumns);


            }
            else if (lstChangesKey == "EditColumns")
            {
                _editColumns.Visible = true;
                _editColumns.ReloadProperties();
            }

        }

        /// <summary>
        /// Control of StrategyBackTesting_Edit_SelectedColumns_Properties 
        /// </summary>
        /// <returns></returns>
        private StrategyBackTesting_EditSelectedColumns EditColumns()
        {
            if (_editColumns != null)
            {
                return _editColumns;
            }
            // Fetches every column defined for the strategy watch owner with category None; these
            // are the choices offered by the column editor.
            var availableColumnInfoForColumnOwner = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.StrategyBackTestingStrategyWatch, AvailableColumnCategory.None);

            // Takes the available columns plus the VisibleColumns of both _currentProperties and
            // _mainProperties. It is placed at the group box origin and sized to fill it.
            _editColumns = new StrategyBackTesting_EditSelectedColumns(availableColumnInfoForColumnOwner, _currentProperties.VisibleColumns, _mainProperties.VisibleColumns);
            _editColumns.Padding = new Padding(0);
            _editColumns.Margin = new Padding(0);
            _editColumns.Location = new System.Drawing.Point(0, 0);
            _editColumns.Size = mainContentGroupBox.Size;
            _editColumns.BackColor = System.Drawing.Color.Transparent;
            return _editColumns;
        }

        /// <summary>
        /// Control of ColumnColor Setting 
        /// </summary>
        /// <returns></returns>
        private StrategyBackTestingEditColumnsColorsControl EditColumnsColors()
        {
            if (_editColumnsColors != null)
            {
                return _editColumnsColors;
            }
            // Built with the visible columns and colors of _mainProperties plus the colors of
            // _currentProperties, and sized to fill the group box.
            _editColumnsColors = new StrategyBackTestingEditColumnsColorsControl(_mainProperties.VisibleColumns, _mainProperties.ColumnsColors, _currentProperties.ColumnsColors)
            {
                Padding = new Padding(0),

                Margin = new Padding(0),
                Location = new System.Drawing.Point(0, 0),
                Size = mainContentGroupBox.Size,
                BackColor = System.Drawing.Color.Transparent
            };
            return _editColumnsColors;
        }

        /// <summary>
        /// Control of Advanced Setting 
        /// </summary>
        /// <returns></returns>
        private StrategyBackTestingStrategyWatchGridAdvanceFormatControl AdvancedSetting()
        {
            if (_advanceSetting != null)
            {
                return _advanceSetting;
            }
            // Receives the whole _mainProperties object; the handlers call its GetProperties
            // without assigning any result.
            _advanceSetting = new StrategyBackTestingStrategyWatchGridAdvanceFormatControl(_mainProperties)
            {
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new System.Drawing.Point(0, 0),
                Size = mainContentGroupBox.Size,
                BackColor = System.Drawing.Color.Transparent
            };

            return _advanceSetting;
        }
        #endregion



        #endregion

        #region Buttons Action

        /// <summary>
        /// Action for click button [ok] on dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Same harvest as the selection handler, followed by OK. Pages that were never built
            // are skipped, so their values stay as passed in.
            if (_editColumns != null)
            {
                _mainProperties.VisibleColumns = _editColumns.GetProperties();
            }

            if (_editColumnsColors != null)
            {
                _editColumnsColors.GetProperties();
                _mainProperties.ColumnsColors = _editColumnsColors._columnsColors;
            }

            if (_advanceSetting != null)
            {
                _advanceSetting.GetProperties();
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Action for click button [cancel] on dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Sets Cancel only. Values harvested during earlier page switches are already in
            // _mainProperties and are not undone here.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container; base.Dispose releases the child controls added to
        /// Controls.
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
        /// Sets Font scaling, which replaces the None set in the constructor, and the 710x620
        /// client area that the control coordinates fit into.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "";
            ClientSize = new System.Drawing.Size(710, 620);
            MaximumSize = new System.Drawing.Size(1920, 1040);
        }
        #endregion
        #endregion

    }
}
