/*
 * Hosts a fixed-size properties dialog for the paper trading "my orders" view. It has a list of
 * three setting pages on the left, a group box that hosts the selected page's control, an apply-to
 * combo box, and OK and Cancel buttons. The constructor builds the controls, fills the list and
 * the combo, and mirrors the layout for Arabic. Each list selection first pulls edits from any
 * page controls that already exist, then creates the missing ones, reloads them from the shared
 * properties object and shows only the chosen page. Callers read Properties and ApplyProperties
 * once the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.PaperTrading.Properties_Controls;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading.Properties_Window
{
    public class PaperTradingMyOrdersPropertiesDialog :
        FenvoVo.CustomControls.CustomDialogBox
    {
        #region Fields

        /// <summary>
        /// Scope chosen in the combo box; starts as Actives and changes to ActivesAndNew only after
        /// the user confirms that choice.
        /// </summary>
        private ApplyPropertiesTo _ApplyProperties;
        /// <summary>
        /// Properties object handed to every page control when it is created, so all pages read and
        /// write the same instance until the combo handler replaces it.
        /// </summary>
        private clsPaperTradingMyOrdersProperties _Properties;
        internal CustomComboBox _CmboApplyPropertiesTo;
        internal CustomButton _BtnOK;
        internal CustomButton _BtnCancel;
        internal CustomGroupBox _GrpChildProperties;
        internal CustomListBox _LstSettings;
        /// <summary>
        /// The three page controls below are created on first use by their Get methods and stay
        /// null until then, which is why the handlers null-check them before pulling edits.
        /// </summary>
        private PaperTradingMyOrdersColumnsColorControl _PropertiesControl;
        private PaperTradingMyOrdersEditSelectedColumnsControl _PaperTradingMyOrdersEditSelectedColumnsControlControl;
        private ColumnsSummaryPropertiesControl _ColumnsSummaryPropertiesControl;
        private IContainer components;
        #endregion

        #region Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get { return _ApplyProperties; }
            set { _ApplyProperties = value; }
        }

        /// <summary>
        /// Write-only page selector; the value must be one of the setting keys added in
        /// SetControlsProperties, and any other name is ignored.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (_LstSettings.Items.ContainsName(value))
                    _LstSettings.SelectedItem = _LstSettings.Items[value];
            }
        }

        public int ColumnsSummaryCurrentRow
        {
            // Calling the getter creates the summary control if it does not exist yet, so this
            // setter works before that page has ever been shown.
            set { GetColumnsSummaryPropertiesControl().CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { GetColumnsSummaryPropertiesControl().CurrentColumn = value; }
        }

        public clsPaperTradingMyOrdersProperties Properties
        {
            get { return _Properties; }
        }
        #endregion

        #region Constructor
        public PaperTradingMyOrdersPropertiesDialog(
            clsPaperTradingMyOrdersProperties properties)
        {
            // Scaling is turned off because InitDesigner places every control at fixed pixel
            // positions and sizes.
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;

            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;



            // Stored before SetControlsProperties selects the first list item, because the lazily
            // built pages read _Properties when they are created.
            _Properties = properties;



            ApplyProperties = ApplyPropertiesTo.Actives;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            Text = Localization.PaperTradingMyOrdersPropertiesDialogScriptingId;
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(710, 620);
            MaximumSize = new Size(1920, 1040);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Creates the child controls, wires their events and gives each a fixed position inside
        /// the 710 by 620 client area set by InitializeComponent.
        /// </summary>
        private void InitDesigner()
        {
            _CmboApplyPropertiesTo = new CustomComboBox(null);
            _CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged +=
                CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

             _BtnOK = new CustomButton();
             _BtnOK.Click += BtnOK_Click;
             _BtnCancel = new CustomButton();
             _BtnCancel.Click += BtnCancel_Click;
             _GrpChildProperties = new CustomGroupBox();
             _LstSettings = new CustomListBox();
             _LstSettings.ItemSelected += LstSettings_CurCellChanged;
             SuspendLayout();

            _CmboApplyPropertiesTo.BackColor = Color.Transparent;
            _CmboApplyPropertiesTo.Location = new Point(7, 586);
            _CmboApplyPropertiesTo.Name = Localization.ApplyPropertiestoCmbScriptingId;
            _CmboApplyPropertiesTo.SelectedIndex = -1;
            _CmboApplyPropertiesTo.SelectedItem = null;
            _CmboApplyPropertiesTo.Size = new Size(288, 23);
            _CmboApplyPropertiesTo.TabIndex = 15;
            _CmboApplyPropertiesTo.NonResizableFont = true;

             _BtnOK.Location = new Point(546, 585);
             _BtnOK.Name = Localization.SymbolsFilterOKScriptingId;
             _BtnOK.Size = new Size(75, 22);
             _BtnOK.TabIndex = 13;
             _BtnOK.NonResizableFont = true;

             _BtnCancel.Location = new Point(627, 585);
             _BtnCancel.Name = Localization.SymbolsFilterCancelScriptingId;
             _BtnCancel.Size = new Size(75, 22);
             _BtnCancel.TabIndex = 12;
             _BtnCancel.NonResizableFont = true;

             _GrpChildProperties.BackColor = Color.Transparent;
             _GrpChildProperties.FlatStyle = FlatStyle.Flat;
             _GrpChildProperties.Location = new Point(191, 39);
             _GrpChildProperties.Margin = new Padding(0);
             _GrpChildProperties.Name = Localization.TypeAcategoryScriptingId;
             _GrpChildProperties.Padding = new Padding(0);
             _GrpChildProperties.Size = new Size(511, 530);
             _GrpChildProperties.TabIndex = 11;
             _GrpChildProperties.TabStop = false;
            _GrpChildProperties.Text = Localization.TypeAcategoryScriptingId;

             _LstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
             _LstSettings.BorderStyle = BorderStyle.None;
             _LstSettings.ItemWidth = 0;
             _LstSettings.Location = new Point(10, 39);
             _LstSettings.MultiSelect = false;
             _LstSettings.Name = Localization.LstSettingsScriptingId;
             _LstSettings.Padding = new Padding(4);
             _LstSettings.SelectedIndex = -1;
             _LstSettings.SelectedItem = null;
             _LstSettings.ShowTick = false;
             _LstSettings.ShowVerticalScroll = true;
             _LstSettings.Size = new Size(175, 530);
             _LstSettings.TabIndex = 10;
             _LstSettings.TickDisplayMode = TickDisplayMode.SmoothImage;
             _LstSettings.TickImage = null;
             _LstSettings.NonResizableFont = true;

            Controls.Add(_CmboApplyPropertiesTo);
            Controls.Add(_BtnOK);
            Controls.Add(_BtnCancel);
            Controls.Add(_GrpChildProperties);
            Controls.Add(_LstSettings);

            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            // Only the Arabic UI switches to right-to-left; otherwise the form keeps its default
            // direction.
            if (GlobalFlags.IsArabic)
                RightToLeft = RightToLeft.Yes;
            else
                return;
        }

        private void SetControlsText()
        {
            TitleText = PaperTradingRes.PaperTradingMyOrdersPropertiesDialog_Title.
                ArabizingFormText(77);

            //Buttons
            _BtnOK.Text = TcTextTranslation.ArabizingFormText(Res.OK, 29);
            _BtnCancel.Text = TcTextTranslation.ArabizingFormText(Res.Cancel, 30);
        }

        private void SetControlsProperties()
        {
            //Lst
            _LstSettings.Width = _LstSettings.Width;

            // Adds the three pages in display order. Each item's Name is the setting key that the
            // switch in LstSettings_CurCellChanged and the CurrentTab setter match against.
            AddNewWatchListToAvailableWatchlist(Localization.EditColumnsSettingKeyScriptingId,
                TcTextTranslation.ArabizingFormText(PaperTradingRes.PaperTradingMyOrders_ButtonEditColumns, 37),
                ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            AddNewWatchListToAvailableWatchlist(Localization.ColumnsAndColorsSettingKeyScriptingId,
                TcTextTranslation.ArabizingFormText(PaperTradingRes.PaperTradingMyOrders_ButtonColorsAndColumns, 36),
                ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            AddNewWatchListToAvailableWatchlist(Localization.ColumnsSummarySettingKeyScriptingId,
                TcTextTranslation.ArabizingFormText(Shared.Text.Localization.Text, 0),
                ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

            // Preselects the first page, which is Edit Columns.
            _LstSettings.SelectedIndex = 0;
            // Item order matters: the combo handler treats index 0 as Actives and any other index
            // as ActivesAndNew. Each item's key is the enum value as a string.
            _CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(
                ConversionUtils.ToString(ApplyPropertiesTo.Actives),
                TcTextTranslation.ArabizingFormText(Res.cmboApplyPropertiesToActiveText, 87)));
            _CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(
                ConversionUtils.ToString(ApplyPropertiesTo.ActivesAndNew),
                TcTextTranslation.ArabizingFormText(Res.cmboApplyPropertiesToActiveAndNewText, 88)));
            // If this raises the change event, the index-0 branch only sets ApplyProperties to
            // Actives, so no confirmation prompt appears while the dialog is being built.
            _CmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                // In Arabic the listed controls are mirrored so that the settings list, the page
                // area, the combo box and the buttons swap sides to match right-to-left reading.
                ControlMirroringUtils.MirrorControls(
                    new Control[]
                        {
                            _LstSettings, _GrpChildProperties,
                            _CmboApplyPropertiesTo, _BtnOK, _BtnCancel
                        },
                    false, false);
            }
        }

        /// <summary>
        /// Adds one setting page entry to the left list; the key, the caption and the icon come
        /// from the caller.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem newItem = new CustomListBoxItem();
            newItem.Name = settingKey;
            newItem.Text = settingName;
            newItem.Image = img;
            _LstSettings.Items.Add(newItem);
        }
        #endregion

        #region Events

        private void LstSettings_CurCellChanged(object sender,
            CustomListBox.ItemActionEventArgs e)
        {
            // Key of the page just selected, matched against the same keys used when the list was
            // filled.
            string selectedSettingkey = e.Item.Name;

            _GrpChildProperties.Padding = new Padding(0);
            _GrpChildProperties.Margin = new Padding(0);
            // Pulls pending edits out of every page that already exists before any page is
            // reloaded, so input typed on the page being left is kept in _Properties rather than
            // overwritten by the reload below.
            if (_PaperTradingMyOrdersEditSelectedColumnsControlControl != null)
                _PaperTradingMyOrdersEditSelectedColumnsControlControl.GetProperties();

            if (_PropertiesControl != null)
                _PropertiesControl.GetProperties();

            if (_ColumnsSummaryPropertiesControl != null)
                _ColumnsSummaryPropertiesControl.GetProperties();

            // All three pages are created on first use, added to the group box, reloaded from
            // _Properties and hidden. The switch then makes only the selected page visible.
            _GrpChildProperties.Controls.Add(GetColumnsColorControl());
            _PropertiesControl.SetProperties();
            _PropertiesControl.Visible = false;


            _GrpChildProperties.Controls.Add(GetEditColumnsSettingControl());
            _PaperTradingMyOrdersEditSelectedColumnsControlControl.ReloadProperties();
            _PaperTradingMyOrdersEditSelectedColumnsControlControl.Visible = false;

            _GrpChildProperties.Controls.Add(GetColumnsSummaryPropertiesControl());
            // Column info is recomputed from the current VisibleColumns each time, so the summary
            // page reflects whatever column set _Properties holds at this moment.
            _ColumnsSummaryPropertiesControl.SetProperties(PaperTradingAvailableColumns.Instance.
                GetColumnsInfo(_Properties.VisibleColumns));
            _ColumnsSummaryPropertiesControl.Visible = false;


            // A key that matches no case leaves all three pages hidden.
            switch (selectedSettingkey)
            {
                case Localization.EditColumnsSettingKeyScriptingId:

                    // The Edit Columns page is shown and then reloaded once more, after the reload
                    // done above.
                    _PaperTradingMyOrdersEditSelectedColumnsControlControl.Visible = true;
                    _PaperTradingMyOrdersEditSelectedColumnsControlControl.ReloadProperties();
                    break;
                case Localization.ColumnsAndColorsSettingKeyScriptingId:

                    _PropertiesControl.Visible = true;
                    _PropertiesControl.SetProperties();

                    break;

                case Localization.ColumnsSummarySettingKeyScriptingId:

                    _ColumnsSummaryPropertiesControl.Visible = true;
                    _ColumnsSummaryPropertiesControl.SetProperties(PaperTradingAvailableColumns.Instance.
                        GetColumnsInfo(_Properties.VisibleColumns));
                    break;
            }

        }

        /// <summary>
        /// Index 0 keeps the edits scoped to Actives. Any other index asks for confirmation, and a
        /// Yes closes the dialog at once.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(
            object sender, EventArgs e)
        {


            // Choosing Actives needs no confirmation; it only records the scope.
            if (_CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.Actives;
                return;
            }



            // Yes/No confirmation before extending the change to new items as well.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(Res.DialogBoxReset_APPLY_TO, 0),
                        "", 
                        TcTextTranslation.ArabizingFormText(PaperTradingRes.PaperTradingMyOrdersPropertiesDialog_APPLY_TO_ACTIVE_AND_NEW, 85)), this, false)
                == DialogResult.Yes)
            {
                // On Yes, _Properties is replaced by a freshly constructed object and no page's
                // GetProperties is called, so edits made in the pages are not carried into the
                // returned Properties.
                _Properties = new clsPaperTradingMyOrdersProperties();
                ApplyProperties = ApplyPropertiesTo.ActivesAndNew;

                // Setting DialogResult and closing ends the dialog with OK, so the caller reads
                // the new Properties together with ActivesAndNew.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // On No the combo box returns to the Actives item without raising the change event, so
            // this handler does not run again and ApplyProperties keeps its previous value.
            _CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
            _CmboApplyPropertiesTo.Refresh();
        }

        /// <summary>
        /// Returns the existing columns-and-colors page, or creates it once, sized to fill the
        /// group box and bound to the current _Properties.
        /// </summary>
        private PaperTradingMyOrdersColumnsColorControl GetColumnsColorControl()
        {
            return _PropertiesControl ??
                   (_PropertiesControl = new PaperTradingMyOrdersColumnsColorControl(_Properties)
                   {
                       Padding = new Padding(0),
                       Margin = new Padding(0),
                       Location = new Point(0, 0),
                       Size = _GrpChildProperties.Size,
                       BackColor = Color.Transparent
                   });
        }

        private PaperTradingMyOrdersEditSelectedColumnsControl
            GetEditColumnsSettingControl()
        {
            // Same lazy pattern for the Edit Columns page: one instance per dialog, created
            // against whatever _Properties holds at that moment.
            return _PaperTradingMyOrdersEditSelectedColumnsControlControl ??
                   (_PaperTradingMyOrdersEditSelectedColumnsControlControl =
                       new PaperTradingMyOrdersEditSelectedColumnsControl(_Properties)
                       {
                           Padding = new Padding(0),
                           Margin = new Padding(0),
                           Location = new Point(0, 0),
                           Size = _GrpChildProperties.Size,
                           BackColor = Color.Transparent
                       });
        }

        private ColumnsSummaryPropertiesControl
            GetColumnsSummaryPropertiesControl()
        {
            // The summary page gets the summary settings object plus a snapshot of column info
            // taken at creation. Later switches refresh that info through SetProperties.
            return _ColumnsSummaryPropertiesControl ??
                   (_ColumnsSummaryPropertiesControl = new
                       ColumnsSummaryPropertiesControl(_Properties.ColumnsSummaryProperties,
                       PaperTradingAvailableColumns.Instance.GetColumnsInfo(_Properties.VisibleColumns))
                   {
                       Padding = new Padding(0),
                       Margin = new Padding(0),
                       Location = new Point(0, 0),
                       Size = _GrpChildProperties.Size,
                       BackColor = Color.Transparent
                   });
        }

        /// <summary>
        /// Pulls edits only from pages that were created; a page never opened has no control and
        /// nothing to pull. Setting DialogResult then ends the modal dialog with OK.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (_PaperTradingMyOrdersEditSelectedColumnsControlControl != null)
                _PaperTradingMyOrdersEditSelectedColumnsControlControl.GetProperties();

            if (_PropertiesControl != null)
                _PropertiesControl.GetProperties();

            if (_ColumnsSummaryPropertiesControl != null)
                _ColumnsSummaryPropertiesControl.GetProperties();

            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Ends the dialog with Cancel; nothing is pulled from the pages here.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Handle Event
        /// <summary>
        /// Disposes the designer component container, if one was created, when disposing managed
        /// resources, then lets the base dialog dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
