/*
 * Builds a borderless, theme-styled dialog that edits one formula of a chart area, found by the
 * area and the formula's index, and applies every edit to the live formula and chart as soon as a
 * control changes. The constructor builds all tab pages and their fixed controls. The Load handler
 * then fills the parameter, color, volume-profile, horizontal-line and equation tabs from the
 * formula and removes the tabs that do not apply to it. Parameter, style and line controls write
 * straight into the formula, its data package or the horizontal-line panel and then call
 * BindFormula or a redraw, so nothing in this dialog reverts them on Cancel. OK can also serialize
 * the current settings to a defaults file, and Restore passes the formula to the shared restore
 * routine. The fields _FormulaArea and _SelectedFormulaIndex are read by every handler and are
 * reassigned when the formula is moved to another panel.
 */
using Common;
using Common.Market;
using FML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TickerChartInd;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using TickerChartLib.Services.VolumeProfileTypes;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomControls;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.CustomControls.CustomTabControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.Controls.ImageCombo;
using FenvoVo.TickerChartTextBox;
using ChartControl4.FormulaBuilder;
using ChartControl4.Indicators;
using ChartControl4.GaldaTix.CustomControls.DesignerBasedControls.HLineIndicators;
using ChartControl4.GaldaTix.Indicators;


namespace ChartControl4
{
    /// <summary>
    /// OnPaint hands painting to DrawingUtils.paintMe with this form, and DoPaintMe is the painting
    /// routine the form exposes; it draws the separator lines and the outer border, since the form
    /// has no system border of its own.
    /// </summary>
    public class IndicatorPropertiesDialog : Form, Common.IPainter
    {
        #region Members

        /// <summary>
        /// Chart that owns all areas. Handlers reach its drawing control through ChartWinControl1
        /// to rebind data and redraw, and reach its data object for future-bar updates and
        /// user-indicator lookups.
        /// </summary>
        public TickerChartChartControl _Chart;
        /// <summary>
        /// Area that currently holds the edited formula. The panel combo's handler replaces it when
        /// the formula is moved, so handlers read this field when they run instead of keeping their
        /// own copy of the area.
        /// </summary>
        public FormulaArea _FormulaArea;
        /// <summary>
        /// Index into both Formulas and Packages of _FormulaArea; the code treats the formula and
        /// the package at the same index as one pair, removing and adding them together when the
        /// formula moves.
        /// </summary>
        public int _SelectedFormulaIndex;

        /// <summary>
        /// Clone of the theme's restore image, assigned as the idle image of all four Restore
        /// Default buttons.
        /// </summary>
        private Image _RestoreImage;
        /// <summary>
        /// _NormalFont is used for labels, buttons and most combos; _SmallNumberFont is used for
        /// numeric boxes, parameter combos and the series list.
        /// </summary>
        Font _NormalFont, _SmallNumberFont;

        /// <summary>
        /// Footer and frame controls: the tab control fills the top of the form and the label,
        /// combo and two buttons form a row below it at y 371.
        /// </summary>
        private CustomTabControl m_pnl_Tabs;
        private CustomLabel m_lbl_ApplySettings;
        private CustomComboBox cmb_ApplySettings;
        private CustomButton btn_Cancel;
        private CustomButton btn_OK;

        private CustomTabPage m_tab_General;
        private CustomTabPage m_tab_Colors;
        private CustomTabPage m_tab_VolumeProfile;
        private CustomTabPage m_tab_HorizentalLines;
        private CustomTabPage m_tab_EquationEditor;

        /// <summary>
        /// Panel on the General tab that receives the parameter group box, its title and the pos,
        /// panel and rows-layout rows built by CreateParametersTab.
        /// </summary>
        private cntrl_PanleEx m_pnl_General;
        private CustomButton m_btn_Restore;

        /// <summary>
        /// Panel of the Volume Profile tab; CreateVolumeProfileTab fills it only for formulas named
        /// Volume or Profile.
        /// </summary>
        private cntrl_PanleEx m_pnl_VolumeProfileSettings;
        private CustomButton m_btn_Restore_VolumeProfile;

        private cntrl_PanleEx m_pnl_Color;
        /// <summary>
        /// One item per styled series of the edited package; each item's Tag holds the FormulaData
        /// that lstSettings_ItemSelected passes to the editor.
        /// </summary>
        private CustomListBox m_lst_Colors;
        /// <summary>
        /// Editor that shows and edits the color and style of the series selected in m_lst_Colors;
        /// it is constructed with this dialog as its first argument.
        /// </summary>
        private SeriesColorsAndStylesEditorControl m_trb_Transparency;
        private CustomButton m_btn_Restore_Color;

        private cntrl_PanleEx m_pnl_HLines;
        /// <summary>
        /// Bordered panel holding one FormulaHLineEditControl per existing horizontal line;
        /// BindFormula and CreateDefault read the lines back from its controls.
        /// </summary>
        private CustomPanel m_pnl_HLines_Items;
        /// <summary>
        /// Line object being entered in the add row; it starts unfilled, filling above, at value 0
        /// with a fixed purple color.
        /// </summary>
        private cls_IndicatorsHorizantelLines m_indicator;
        /// <summary>
        /// Add row below the list. Its cmdRemove button is given the add image and its remove event
        /// is wired to AddLineRequisted, so in this row that button adds the entered line.
        /// </summary>
        private FormulaHLineEditControl m_edit;
        private CustomLabel m_lbl_CurrentAlertLevel;
        private CustomLabel m_lbl_LevelNote;
        private CustomButton m_btn_Restore_HLines;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the target chart, area and formula index, reads theme resources and builds all
        /// controls. Tab contents that depend on the formula are built later in the Load handler.
        /// The fonts and restore image must be set before InitDesign, which reads them, and
        /// SetControlsText runs after the controls exist to replace their English defaults with
        /// localized text.
        /// </summary>
        public IndicatorPropertiesDialog(TickerChartChartControl chart, FormulaArea area, int selectedFormulaIndex)
        {
            _Chart = chart;
            _FormulaArea = area;
            _SelectedFormulaIndex = selectedFormulaIndex;

            // Cloned so each dialog holds its own image instance rather than the theme's object.
            _RestoreImage = (Image)ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Restore_Drawing_Image.Clone();
            _NormalFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _SmallNumberFont = ObtaRia.Main.CurrentTheme.XXSmallNumberFont.NonResizableFont;
            // Rebuilt with the theme font's name and size but Regular style, so whatever style the
            // theme font carries is dropped for list and number controls.
            _SmallNumberFont = new Font(_SmallNumberFont.Name, _SmallNumberFont.Size, FontStyle.Regular);

            // Only creates the components container; all real controls are created by InitDesign.
            InitializeComponent();

            InitDesign();
            SetControlsDirection();
            SetControlsText();
            // Fills the apply-settings combo and selects its first item, so OK writes no defaults
            // file unless the user picks the second item.
            FillCmboApplySettings();
            // KeyPreview lets Form_KeyDown see Escape before the focused child control handles it.
            KeyPreview = true;
            KeyDown += Form_KeyDown;
            _Chart.Focus();
        }

        #endregion

        #region Controls Initialization

        /// <summary>
        /// Creates the frame: the tab control at (1,1) sized 497x359, the tab pages through
        /// InitDesign_TabIndicatorSettingsPages, and the footer row at y 371 with the apply label
        /// and combo on the left and OK and Cancel on the right. It finally sets the borderless
        /// form's size and theme colors and hooks Load.
        /// </summary>
        private void InitDesign()
        {
            m_pnl_Tabs = new CustomTabControl();
            m_lbl_ApplySettings = new CustomLabel();
            cmb_ApplySettings = new CustomComboBox(_NormalFont);
            btn_Cancel = new CustomButton();
            btn_OK = new CustomButton();

            //pnlBorder
            m_pnl_Tabs.Location = new Point(1, 1);
            m_pnl_Tabs.Name = "pnlBorder";
            m_pnl_Tabs.Size = new Size(497, 359);
            m_pnl_Tabs.TabIndex = 0;
            m_pnl_Tabs.Font = ObtaRia.Main.CurrentTheme.NormalFont.Font;
            m_pnl_Tabs.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;
            m_pnl_Tabs.MoveForm = this;
            // The tab control mirrors itself when the Arabic flag is set.
            m_pnl_Tabs.Mirrored = GlobalFlags.IsArabic;
            m_pnl_Tabs.ShowTitleBorder = true;
            Image closeImage = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Close_Image;
            string closeToolTip = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Header_Close", 10);
            // The title close button calls tabIndicatorSettings_CloseButtonClicked, which closes
            // with Cancel exactly like the Cancel button.
            m_pnl_Tabs.AddButtonToTitle(closeImage, closeToolTip, new EventHandler(tabIndicatorSettings_CloseButtonClicked));
            m_pnl_Tabs.ShowBorder = false;

            InitDesign_TabIndicatorSettingsPages();

            //lblDefaultDataPeriod
            m_lbl_ApplySettings.AutoSize = true;
            m_lbl_ApplySettings.BackColor = Color.Transparent;
            m_lbl_ApplySettings.Location = new Point(6, 373);
            m_lbl_ApplySettings.Name = "lblDefaultDataPeriod";
            m_lbl_ApplySettings.Size = new Size(70, 18);
            m_lbl_ApplySettings.TabIndex = 11;
            m_lbl_ApplySettings.Text = "Apply Setting For :";
            m_lbl_ApplySettings.NonResizableFont = true;
            m_lbl_ApplySettings.SetFont(_NormalFont);

            //cmb_ApplySettings
            cmb_ApplySettings.BackColor = Color.Transparent;
            cmb_ApplySettings.ImeMode = ImeMode.Off;
            cmb_ApplySettings.Location = new System.Drawing.Point(80, 371);
            cmb_ApplySettings.Margin = new System.Windows.Forms.Padding(48, 89, 48, 89);
            cmb_ApplySettings.Name = "cmbPatterns";
            cmb_ApplySettings.Padding = new System.Windows.Forms.Padding(72, 0, 72, 0);
            // The combo starts with no selection; FillCmboApplySettings later adds the items and
            // selects index 0.
            cmb_ApplySettings.SelectedIndex = -1;
            cmb_ApplySettings.SelectedItem = null;
            cmb_ApplySettings.Size = new System.Drawing.Size(230, 23);
            cmb_ApplySettings.TabIndex = 12;
            cmb_ApplySettings.NonResizableFont = true;

            // btnCancel
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Location = new System.Drawing.Point(426, 371);
            this.btn_Cancel.Name = "btnCancel";
            this.btn_Cancel.Size = new System.Drawing.Size(65, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.NonResizableFont = true;
            this.btn_Cancel.CustomFont = _NormalFont;
            btn_Cancel.Click += new EventHandler(btnCancel_Click);

            // btnOK
            this.btn_OK.Text = "OK";
            this.btn_OK.Location = new System.Drawing.Point(358, 371);
            this.btn_OK.Name = "btnOK";
            this.btn_OK.Size = new System.Drawing.Size(65, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.NonResizableFont = true;
            this.btn_OK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btn_OK.CustomFont = _NormalFont;
            btn_OK.Click += new EventHandler(btnOK_Click);

            // frmChartProperty
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(499, 402);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndicatorPropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Footer_BackColor;
            this.ForeColor = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
            // The Load handler fills the tab pages from the formula and removes those that do not
            // apply.
            this.Load += new System.EventHandler(this.frm_IndicatorProperties_Load);

            // Adds the frame controls; the footer row sits below the tab control's bottom edge at
            // y 360.
            this.Controls.Add(m_pnl_Tabs);
            this.Controls.Add(btn_OK);
            this.Controls.Add(btn_Cancel);
            this.Controls.Add(cmb_ApplySettings);
            this.Controls.Add(m_lbl_ApplySettings);
        }

        /// <summary>
        /// Creates the five tab pages, builds each page's fixed controls and adds them to the tab
        /// control in display order: General, Color&amp;Style, Volume Profile, Horizontal Lines,
        /// Equation Editor. All five are added here, and the Load handler removes the ones the
        /// formula does not use.
        /// </summary>
        private void InitDesign_TabIndicatorSettingsPages()
        {
            m_tab_General = new CustomTabPage();
            m_tab_Colors = new CustomTabPage();
            m_tab_VolumeProfile = new CustomTabPage();
            m_tab_HorizentalLines = new CustomTabPage();
            m_tab_EquationEditor = new CustomTabPage();

            // Parameters TabPage
            m_tab_General.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tab_General.Name = "tabGeneral";
            m_tab_General.Padding = new System.Windows.Forms.Padding(3);
            m_tab_General.TabIndex = 0;
            m_tab_General.Text = "General";
            m_tab_General.Font = _NormalFont;
            m_tab_General.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;

            // Colors and Styles TabPage
            m_tab_Colors.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tab_Colors.Name = "tabColorsAndStyles";
            m_tab_Colors.Padding = new System.Windows.Forms.Padding(3);
            m_tab_Colors.TabIndex = 1;
            // The doubled ampersand displays a single ampersand instead of marking an access key.
            m_tab_Colors.Text = "Color&&Style";
            m_tab_Colors.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_tab_Colors.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;

            // Volume Profile TabPage
            m_tab_VolumeProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tab_VolumeProfile.Name = "tabVolumeProfile";
            m_tab_VolumeProfile.Padding = new System.Windows.Forms.Padding(3);
            m_tab_VolumeProfile.TabIndex = 1;
            m_tab_VolumeProfile.Text = "Volume Profile";
            m_tab_VolumeProfile.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_tab_VolumeProfile.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;

            // Horizontal Lines TabPage
            m_tab_HorizentalLines.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tab_HorizentalLines.Name = "tabHorizantalLines";
            m_tab_HorizentalLines.Padding = new System.Windows.Forms.Padding(3);
            m_tab_HorizentalLines.TabIndex = 2;
            m_tab_HorizentalLines.Text = "Horizontal Lines";
            m_tab_HorizentalLines.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_tab_HorizentalLines.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;

            // Equation Editor TabPage
            m_tab_EquationEditor.Dock = DockStyle.Fill;
            m_tab_EquationEditor.Name = "tabEquationEditor";
            m_tab_EquationEditor.Padding = new Padding(3);
            m_tab_EquationEditor.TabIndex = 2;
            m_tab_EquationEditor.Text = "Equation Editor";
            m_tab_EquationEditor.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_tab_EquationEditor.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;

            // Each page builder adds its panel and Restore button to a page created above, so
            // these calls must come after the pages exist.
            InitDesign_TabPage_General();
            InitDesign_TabPage_Color();
            InitDesign_TabPage_VolumeProfileSettings();
            InitDesign_TabPage_HorizontalLines();
            InitDesign_TabPage_EquationEditor();

            m_pnl_Tabs.AddTabPage(m_tab_General);
            m_pnl_Tabs.AddTabPage(m_tab_Colors);
            m_pnl_Tabs.AddTabPage(m_tab_VolumeProfile);
            m_pnl_Tabs.AddTabPage(m_tab_HorizentalLines);
            m_pnl_Tabs.AddTabPage(m_tab_EquationEditor);
        }

        /// <summary>
        /// General page: a Restore Default button at (10,10) and below it, at y 45, the 489x269
        /// panel that CreateParametersTab later fills.
        /// </summary>
        private void InitDesign_TabPage_General()
        {
            m_pnl_General = new cntrl_PanleEx();
            m_pnl_General.Name = "pnlParameters";
            m_pnl_General.Location = new Point(3, 45);
            m_pnl_General.Size = new Size(489, 269);
            m_tab_General.Controls.Add(m_pnl_General);

            m_btn_Restore = new CustomButton();
            m_btn_Restore.Text = "Restore Default";
            m_btn_Restore.Location = new Point(10, 10);
            m_btn_Restore.Name = "btnRestore";
            m_btn_Restore.Size = new Size(172, 23);
            m_btn_Restore.TabIndex = 1;
            m_btn_Restore.NonResizableFont = true;
            m_btn_Restore.CustomFont = _NormalFont;
            m_btn_Restore.Button_Image_Idle = _RestoreImage;
            // All four Restore buttons share btnRestore_Click, which restores the whole formula to
            // defaults whichever tab the button is on.
            m_btn_Restore.Click += new EventHandler(btnRestore_Click);
            m_tab_General.Controls.Add(m_btn_Restore);
        }

        /// <summary>
        /// Volume Profile page with the same layout as the General page: the Restore button on top
        /// and, at y 45, the panel that CreateVolumeProfileTab fills.
        /// </summary>
        private void InitDesign_TabPage_VolumeProfileSettings()
        {
            m_pnl_VolumeProfileSettings = new cntrl_PanleEx();
            m_pnl_VolumeProfileSettings.Name = "pnlColor";
            m_pnl_VolumeProfileSettings.Location = new Point(3, 45);
            m_pnl_VolumeProfileSettings.Size = new Size(489, 269);
            m_tab_VolumeProfile.Controls.Add(m_pnl_VolumeProfileSettings);

            m_btn_Restore_VolumeProfile = new CustomButton();
            m_btn_Restore_VolumeProfile.Text = "Restore Default";
            m_btn_Restore_VolumeProfile.Location = new Point(10, 10);
            m_btn_Restore_VolumeProfile.Name = "btnRestore";
            m_btn_Restore_VolumeProfile.Size = new Size(172, 23);
            m_btn_Restore_VolumeProfile.TabIndex = 1;
            m_btn_Restore_VolumeProfile.NonResizableFont = true;
            m_btn_Restore_VolumeProfile.CustomFont = _NormalFont;
            m_btn_Restore_VolumeProfile.Button_Image_Idle = _RestoreImage;
            m_btn_Restore_VolumeProfile.Click += new EventHandler(btnRestore_Click);
            m_tab_VolumeProfile.Controls.Add(m_btn_Restore_VolumeProfile);
        }

        /// <summary>
        /// Color page: a 160-pixel series list at the left of the panel and the color and style
        /// editor to its right from x 168, both 259 pixels high, with the Restore button above the
        /// panel.
        /// </summary>
        private void InitDesign_TabPage_Color()
        {
            m_pnl_Color = new cntrl_PanleEx();
            m_pnl_Color.Name = "pnlColor";
            m_pnl_Color.Location = new Point(3, 45);
            m_pnl_Color.Size = new Size(489, 269);

            m_lst_Colors = new CustomListBox();
            m_trb_Transparency = new SeriesColorsAndStylesEditorControl(this, _NormalFont);

            #region lstSettings - dlstSettings

            //lstSettings
            m_lst_Colors.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            m_lst_Colors.ItemWidth = 0;
            m_lst_Colors.Location = new Point(3, 5);
            m_lst_Colors.MultiSelect = false;
            m_lst_Colors.Name = "lstSettings";
            m_lst_Colors.Padding = new Padding(4);
            m_lst_Colors.SelectedIndex = -1;
            m_lst_Colors.SelectedItem = null;
            m_lst_Colors.ShowTick = true;
            m_lst_Colors.ShowVerticalScroll = true;
            m_lst_Colors.Size = new Size(160, 259);
            m_lst_Colors.TabIndex = 8;
            // The tick is drawn only for the selected item, marking which series the editor shows.
            m_lst_Colors.TickDisplayMode = TickDisplayMode.SelectedOnly;
            m_lst_Colors.TickImage = null;
            m_lst_Colors.NonResizableFont = true;
            m_lst_Colors.CustomFont = _SmallNumberFont;
            // Selecting a series loads it into the editor through lstSettings_ItemSelected.
            m_lst_Colors.ItemSelected += new CustomListBox.ItemActionEventHandler(lstSettings_ItemSelected);
            #endregion

            #region Transparency Bar

            //Transparency Bar
            m_trb_Transparency.Location = new Point(168, 5);
            m_trb_Transparency.Size = new Size(316, 259);

            #endregion

            m_pnl_Color.Controls.Add(m_lst_Colors);
            m_pnl_Color.Controls.Add(m_trb_Transparency);
            m_tab_Colors.Controls.Add(m_pnl_Color);

            #region btnRestore
            m_btn_Restore_Color = new CustomButton();
            m_btn_Restore_Color.Text = "Restore Default";
            m_btn_Restore_Color.Location = new Point(10, 10);
            m_btn_Restore_Color.Name = "btnRestore";
            m_btn_Restore_Color.Size = new Size(172, 23);
            m_btn_Restore_Color.TabIndex = 1;
            m_btn_Restore_Color.NonResizableFont = true;
            m_btn_Restore_Color.CustomFont = _NormalFont;
            m_btn_Restore_Color.Button_Image_Idle = _RestoreImage;
            m_btn_Restore_Color.Click += new EventHandler(btnRestore_Click);
            m_tab_Colors.Controls.Add(m_btn_Restore_Color); 
            #endregion
        }

        /// <summary>
        /// Loads the selected series into the editor. The cast relies on CreateColorStyleTab
        /// storing a FormulaData in the Tag of every item it adds.
        /// </summary>
        private void lstSettings_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            TickerChartLib.FormulaData data = (TickerChartLib.FormulaData)e.Item.Tag;
            m_trb_Transparency.LoadColorAndStyle(data);
            m_trb_Transparency.Refresh();
        }

        /// <summary>
        /// Horizontal Lines page: a caption at the top, the bordered 469x158 list of existing lines
        /// at y 38, a note at y 210 and the add row at y 235, all inside the main panel, with the
        /// Restore button above it.
        /// </summary>
        private void InitDesign_TabPage_HorizontalLines()
        {
            m_pnl_HLines = new cntrl_PanleEx();
            m_pnl_HLines_Items = new CustomPanel();
            m_indicator = new cls_IndicatorsHorizantelLines();
            m_edit = new FormulaHLineEditControl(_NormalFont);

            m_pnl_HLines.Name = "MainPanel";
            m_pnl_HLines.Location = new Point(3, 45);
            m_pnl_HLines.Size = new Size(489, 269);

            m_lbl_CurrentAlertLevel = new CustomLabel();
            m_lbl_CurrentAlertLevel.Name = "lbl_CurrentAlertLevel";
            m_lbl_CurrentAlertLevel.Location = new Point(11, 10);
            m_lbl_CurrentAlertLevel.Size = new Size(130, 18);
            m_lbl_CurrentAlertLevel.Text = "Current Alert Levels";
            m_lbl_CurrentAlertLevel.SetFont(_NormalFont);

            m_pnl_HLines_Items.Location = new Point(10, 38);
            m_pnl_HLines_Items.Name = "pnlHLines_Items";
            m_pnl_HLines_Items.Size = new Size(469, 158);
            m_pnl_HLines_Items.TabIndex = 4;
            m_pnl_HLines_Items.BorderStyle = BorderStyle.FixedSingle;

            #region m_indicator - m_edit

            //m_indicator
            m_indicator.Color = Color.FromArgb(100, 20, 203);
            m_indicator.Filled = false;
            m_indicator.Region = TickerChartLib.ConstFormulaFillRegion._ABOVE;
            m_indicator.Value = 0;

            m_lbl_LevelNote = new CustomLabel();
            m_lbl_LevelNote.Name = "lbl_LevelNote";
            m_lbl_LevelNote.Location = new Point(11, 210);
            m_lbl_LevelNote.Size = new Size(200, 18);
            m_lbl_LevelNote.Text = "Enter the level and select filling 2 locations";
            m_lbl_LevelNote.SetFont(_NormalFont);

            //m_edit
            m_edit.FilledChecked = false;
            // The add row edits m_indicator; AddLineRequisted reads the entered line back through
            // m_edit.Line.
            m_edit.Line = m_indicator;
            m_edit.LineColor = Color.FromArgb(100, 20, 203);
            m_edit.LineRegion = TickerChartLib.ConstFormulaFillRegion._ABOVE;
            m_edit.LineValue = 0;
            m_edit.Location = new Point(61, 235);
            m_edit.Name = "edit";
            m_edit.Size = new Size(469, 30);
            m_edit.TabIndex = 5;

            // The remove button of the add row is reused as the add button: it gets the add-level
            // image, and its remove event is routed to AddLineRequisted.
            m_edit.cmdRemove.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Add_Level_Image;
            m_edit.RemoveLineRequisted += new EventHandler(AddLineRequisted);
            // Every text change rechecks whether the entered level is a number not yet in the list
            // and enables or disables the add row.
            m_edit.txtLineValue.TextBox_TextChanged += new EventHandler(TextChange);
            #endregion

            m_pnl_HLines.Controls.Add(m_pnl_HLines_Items);
            m_pnl_HLines.Controls.Add(m_edit);
            m_pnl_HLines.Controls.Add(m_lbl_LevelNote);
            m_pnl_HLines.Controls.Add(m_lbl_CurrentAlertLevel);
            m_tab_HorizentalLines.Controls.Add(m_pnl_HLines);

            #region btnRestore
            m_btn_Restore_HLines = new CustomButton();
            m_btn_Restore_HLines.Text = "Restore Default";
            m_btn_Restore_HLines.Location = new Point(10, 10);
            m_btn_Restore_HLines.Name = "btnRestore";
            m_btn_Restore_HLines.Size = new Size(172, 23);
            m_btn_Restore_HLines.TabIndex = 1;
            m_btn_Restore_HLines.NonResizableFont = true;
            m_btn_Restore_HLines.CustomFont = _NormalFont;
            m_btn_Restore_HLines.Button_Image_Idle = _RestoreImage;
            m_btn_Restore_HLines.Click += new EventHandler(btnRestore_Click);
            m_tab_HorizentalLines.Controls.Add(m_btn_Restore_HLines); 
            #endregion
        }

        /// <summary>
        /// Equation Editor page: a read-only, disabled code box showing the user indicator's
        /// source, and below it a button that opens the indicator builder. The button's x is the
        /// box's right edge minus its width (7 + 481 - 75 = 413) and its y is the box's bottom plus
        /// 5 (30 + 230 + 5 = 265).
        /// </summary>
        private void InitDesign_TabPage_EquationEditor()
        {
            m_Txt_EquationEditor = new MetaScriptingTextBox(null);
            m_Btn_ViewInBuilder = new CustomButton();

            m_Txt_EquationEditor.Location = new Point(7, 30);
            m_Txt_EquationEditor.ReadOnly = true;
            m_Txt_EquationEditor.WordWrap = true;
            m_Txt_EquationEditor.WordWrapMode = WordWrapMode.CharWrapControlWidth;
            m_Txt_EquationEditor.Name = "Txt_EquationEditor";
            m_Txt_EquationEditor.Size = new Size(481, 230);
            m_Txt_EquationEditor.ShowLineNumbers = false;
            m_Txt_EquationEditor.Enabled = false;
            m_Txt_EquationEditor.TabIndex = 6;
            // Restyles the code whenever its text changes, which first happens when
            // CreateFormulaEditorTab assigns the indicator's code.
            m_Txt_EquationEditor.TextChanged += TxtEquationEditorOnTextChanged;

            m_Btn_ViewInBuilder.Name = "Btn_EditInBuilder";
            m_Btn_ViewInBuilder.Size = new Size(75, 25);
            m_Btn_ViewInBuilder.Location = new Point(m_Txt_EquationEditor.Right - m_Btn_ViewInBuilder.Width, m_Txt_EquationEditor.Bottom + 5);
            m_Btn_ViewInBuilder.TabIndex = 5;
            m_Btn_ViewInBuilder.NonResizableFont = true;
            m_Btn_ViewInBuilder.Text = "Edit in builder";
            m_Btn_ViewInBuilder.CustomFont = _NormalFont;
            m_Btn_ViewInBuilder.Click += BtnViewEquationInBuilderOnClick;

            m_tab_EquationEditor.Controls.Add(m_Txt_EquationEditor);
            m_tab_EquationEditor.Controls.Add(m_Btn_ViewInBuilder);
        }

        #endregion

        #region Initialize Method

        /// <summary>
        /// Applies right-to-left layout only when the Arabic flag is set and returns at once
        /// otherwise. It mirrors the form, the builder button, the General and Color panels and the
        /// two horizontal-line labels. The horizontal-line items and the volume-profile controls
        /// are placed from the right by UpdateControlsLocations and CreateVolumeProfileTab instead.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeftLayout = true;
            RightToLeft = RightToLeft.Yes;
            m_Btn_ViewInBuilder.RightToLeft = RightToLeft.Yes;
            m_pnl_General.Mirrored = true;
            m_pnl_Color.Mirrored = true;
            ControlMirroringUtils.MirrorControls(new Control[] { m_lbl_LevelNote, m_lbl_CurrentAlertLevel }, false, false);
        }

        /// <summary>
        /// Replaces the English texts set during design with localized ones. Each call passes a
        /// resource key and a number to FormTextLocalizer.ArabizingFormText; all four Restore
        /// buttons share one key.
        /// </summary>
        private void SetControlsText()
        {
            this.m_btn_Restore.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 2);
            this.m_btn_Restore_VolumeProfile.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 2);
            this.m_btn_Restore_Color.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 2);
            this.m_btn_Restore_HLines.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 2);

            this.btn_Cancel.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Footer_Cancel", 1);
            this.btn_OK.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Footer_OK", 0);
            this.m_lbl_ApplySettings.Text = FormTextLocalizer.ArabizingFormText("From_FrmAdjustSplits_14", 5);

            this.m_tab_General.TitleText = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Parameters", 3);
            this.m_tab_Colors.TitleText = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Colors_And_Styles", 4);
            this.m_tab_VolumeProfile.TitleText = FormTextLocalizer.ArabizingFormText("Volume_Profile_Tab_Title", 86);
            this.m_tab_HorizentalLines.TitleText = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_43", 8);

            // The add row's button text comes from the resource key passed here.
            this.m_edit.cmdRemove.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_45", 9);
            this.m_lbl_CurrentAlertLevel.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_44", 71);
            this.m_lbl_LevelNote.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_46", 72);

            this.m_Btn_ViewInBuilder.Text = FormTextLocalizer.ArabizingFormText("ZenraNixTabView_FormulaEditor", 10);
            this.m_tab_EquationEditor.TitleText = FormTextLocalizer.ArabizingFormText("EquationEditorTabPageTitle", 84);
        }

        #endregion

        #region Apply_Settigs_Method
        /// <summary>
        /// Adds the two apply choices. Their order is relied on: btnOK_Click writes a defaults file
        /// only when index 1, the LastOpenedChart item, is selected, and index 0 is selected by
        /// default.
        /// </summary>
        private void FillCmboApplySettings()
        {
            cmb_ApplySettings.Items.Add(new ExtendedComboBoxItem("Specifi", FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_47", 6)));
            cmb_ApplySettings.Items.Add(new ExtendedComboBoxItem("LastOpenedChart", FormTextLocalizer.ArabizingFormText("From_FrmPrefusion_28", 7)));
            cmb_ApplySettings.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// Fills the tab pages and removes those that do not apply. The equation tab is handled
        /// first because CreateFormulaEditorTab sets _userIndicatorName, which IsUserIndicator
        /// reads while CreateColorStyleTab names the series. Volume and Profile formulas keep the
        /// Volume Profile tab instead of the Color tab, and the Horizontal Lines tab is dropped for
        /// the main area. The first remaining tab is activated at the end because the removals can
        /// leave any page active.
        /// </summary>
        public void frm_IndicatorProperties_Load(object sender, EventArgs e)
        {
            if (CreateFormulaEditorTab())
            {
                // The scroll wrapper is created only when the equation tab is kept.
                m_Txt_EquationEditor.CreateScrollWrapper(m_Txt_EquationEditor.Parent, 2, RightToLeft.No);
            }
            else
            {
                m_pnl_Tabs.RemoveTabPage(m_tab_EquationEditor);
            }

            CreateParametersTab();
            if (m_tab_General.Controls.Count == 1)// there is only m_pnl_General
            {
                m_pnl_Tabs.RemoveTabPage(m_tab_General);
            }

            // The formula's Name, compared case-sensitively, decides between the Color tab and the
            // Volume Profile tab.
            string formulaName = _FormulaArea.Formulas[_SelectedFormulaIndex].Name;

            if (formulaName != "Volume" && formulaName != "Profile")
            {
                CreateColorStyleTab();
                m_pnl_Tabs.RemoveTabPage(m_tab_VolumeProfile);

                // A package without true series, as counted by CountTrueSeries, loses the Color
                // tab even when its list holds items.
                if (CountTrueSeries(_FormulaArea.Packages[_SelectedFormulaIndex]) == 0)
                {
                    m_pnl_Tabs.RemoveTabPage(m_tab_Colors);
                }
            }
            else
            {
                CreateVolumeProfileTab();
                m_pnl_Tabs.RemoveTabPage(m_tab_Colors);
            }
            // The line list is built even for the main area, where the tab is then removed,
            // because BindFormula and CreateDefault read the lines from m_pnl_HLines_Items; the
            // existing lines therefore stay in that panel.
            CreateHorizontlLinesTab();
            if (_FormulaArea.IsMain)
            {
                m_pnl_Tabs.RemoveTabPage(m_tab_HorizentalLines);
            }
            m_pnl_Tabs.ActiveTabPageIndex = 0;
        }

        /// <summary>
        /// The title close button closes with Cancel.
        /// </summary>
        void tabIndicatorSettings_CloseButtonClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Lays out the General panel from a y cursor starting at 10.
        /// CreateIndicatorSettingsParamter advances the cursor past the parameter group box, and
        /// each further row adds 35 pixels. Every row has its label at x 10, 6 pixels below the
        /// cursor, and its value at x 120, so the value width is 489 - 120 - 10 = 359.
        /// </summary>
        private void CreateParametersTab()
        {
            int controlLocation_Y = 10;
            CreateIndicatorSettingsParamter(10, ref controlLocation_Y);

            // The null check treats a formula without a pos parameter as having none, and that row
            // is skipped.
            if (_FormulaArea.Formulas[_SelectedFormulaIndex].Params["pos"] != null)
            {
                FormulaParam param = _FormulaArea.Formulas[_SelectedFormulaIndex].Params["pos"];
                Point lblLoc = new Point(10, controlLocation_Y + 6);
                Point valueLocation = new Point(lblLoc.X + 110, controlLocation_Y);
                int valueMaxWidth = m_pnl_General.Width - valueLocation.X - 10;
                m_pnl_General.Controls.AddRange(CreateParamControl(param, lblLoc, valueLocation, valueMaxWidth).ToArray());
                controlLocation_Y += 35;
            }

            string formulaName = _FormulaArea.Formulas[_SelectedFormulaIndex].Name;
            if (formulaName != "Volume" && formulaName != "Profile")
            {
                // PanelMode is not a parameter of the formula; this local FormulaParam only
                // carries the name that routes CreateParamControl to CreatePanelComboBox, and the
                // row's label is the name title-cased, "Panelmode".
                FormulaParam param = new FormulaParam("PanelMode", "", "", "", FormulaParamType.Combo);
                Point lblLoc = new Point(10, controlLocation_Y + 6);
                Point valueLocation = new Point(lblLoc.X + 110, controlLocation_Y);
                int valueMaxWidth = m_pnl_General.Width - valueLocation.X - 10;
                m_pnl_General.Controls.AddRange(CreateParamControl(param, lblLoc, valueLocation, valueMaxWidth).ToArray());
                controlLocation_Y += 35;

                // RowsLayout is likewise built locally and routes CreateParamControl to
                // CreateRowsLayoutComboBox; that combo reads and writes the formula's own
                // RowsLayout parameter.
                FormulaParam param2 = new FormulaParam("RowsLayout", "", "", "", "", FormulaParamType.Combo);
                Point lblLoc2 = new Point(10, controlLocation_Y + 6);
                Point valueLocation2 = new Point(lblLoc.X + 110, controlLocation_Y);
                int valueMaxWidth2 = m_pnl_General.Width - valueLocation2.X - 10;
                m_pnl_General.Controls.AddRange(CreateParamControl(param2, lblLoc2, valueLocation2, valueMaxWidth2).ToArray());
            }

            // The panel is added to the tab only when at least one row was built.
            if (m_pnl_General.Controls.Count > 0)
            {
                m_tab_General.Controls.Add(m_pnl_General);
            }
        }

        /// <summary>
        /// Builds the titled group box of parameters and advances location_Y below it. Ordinary
        /// formulas get one 32-pixel row per parameter other than MAType, and
        /// CompanyFinancialIndicator formulas get the company selector instead. The group box is
        /// 358 wide and location_Y + 32 * min(4, rows) high, so from y 10 five parameters give 10 +
        /// 128 = 138. With rows, location_Y ends 25 pixels below the box; with none, nothing is
        /// added and the cursor moves down 13.
        /// </summary>
        private void CreateIndicatorSettingsParamter(int location_X, ref int location_Y)
        {
            #region Parameter
            CustomLabel lblTitle = new CustomLabel();
            lblTitle.Location = new Point(location_X, 12);
            lblTitle.Size = new Size(100, 18);
            lblTitle.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Parameters", 70);
            lblTitle.SetFont(_NormalFont);

            CustomGroupBox groupBoxItems = new CustomGroupBox();
            // The box starts 10 pixels right of the 100-pixel title, at x 10 + 100 + 10 = 120.
            groupBoxItems.Location = new Point(lblTitle.Right + 10, 10);
            groupBoxItems.BackColor = Color.Transparent;

            CustomPanel pnlItems = new CustomPanel();
            pnlItems.BackColor = Color.Transparent;
            pnlItems.Location = new Point(2, 2);

            int lblWidth = GetMaxParamNameWidth(_FormulaArea.Formulas[_SelectedFormulaIndex].Params);

            List<FormulaParam> lstFormulaParams = new List<FormulaParam>();

            if (!(_FormulaArea.Formulas[_SelectedFormulaIndex] is CompanyFinancialIndicator))
            {
                for (int i = 0; i < _FormulaArea.Formulas[_SelectedFormulaIndex].Params.Count; i++)
                {
                    // MAType is compared ignoring case and left out of the rows.
                    if (!string.Equals(_FormulaArea.Formulas[_SelectedFormulaIndex].Params[i].Name, "MAType", StringComparison.CurrentCultureIgnoreCase))
                        lstFormulaParams.Add(_FormulaArea.Formulas[_SelectedFormulaIndex].Params[i]);
                }

                // From four rows on, 17 pixels are kept free on the right of each value control
                // for the inner panel's scroll bar.
                bool bShowScrollOnGroupBox = lstFormulaParams.Count > 3;

                groupBoxItems.Size = new Size(358, location_Y + (32 * Math.Min(4, lstFormulaParams.Count)));
                // The inner panel is 4 pixels smaller than the box each way, for example 354x134
                // for a 358x138 box.
                pnlItems.Size = new Size(groupBoxItems.Width - 4, groupBoxItems.Height - 4);

                foreach (FormulaParam param in lstFormulaParams)
                {
                    Point lblLoc = new Point(location_X, location_Y + 5);
                    // Values start after the widest parameter name, so all value controls in the
                    // box line up.
                    Point valueLocation = new Point(location_X + lblWidth, location_Y);
                    // Example: lblWidth 65 with four rows gives 354 - 75 - 10 - 17 = 252 pixels.
                    int valueMaxWidth = pnlItems.Width - valueLocation.X - 10 - (bShowScrollOnGroupBox ? 17 : 0);
                    pnlItems.Controls.AddRange(CreateParamControl(param, lblLoc, valueLocation, valueMaxWidth).ToArray());
                    location_Y += 32;
                }
            }
            else
            {
                // The company selector has two 22-pixel radio rows, so the box is location_Y + 62
                // high, 72 from a start of 10.
                groupBoxItems.Size = new Size(358, location_Y + 62);
                pnlItems.Size = new Size(groupBoxItems.Width - 4, groupBoxItems.Height - 4);
                pnlItems.Controls.AddRange(CreateFinancialIndicatorSelectedSymbolParams(pnlItems.Width).ToArray());

                // The selector rows are mirrored one by one in Arabic, since the box itself is set
                // left-to-right below.
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control ctrl in pnlItems.Controls)
                    {
                        ctrl.Location = ControlMirroringUtils.MirrorSingelControl(ctrl, pnlItems, false);
                    }
                }
                location_Y += groupBoxItems.Size.Height;
            }

            if (pnlItems.Controls.Count > 0)
            {
                // The next row starts 25 pixels below the box; three parameters from y 10 give a
                // 106-pixel box ending at 116 and a cursor of 141.
                location_Y = groupBoxItems.Bottom + 25;
                groupBoxItems.Controls.Add(pnlItems);
                m_pnl_General.Controls.Add(groupBoxItems);
                // The box stays left-to-right so the label-then-value order of the rows is kept in
                // a mirrored form.
                groupBoxItems.RightToLeft = RightToLeft.No;
                m_pnl_General.Controls.Add(lblTitle);
            }

            #endregion Parameter

            if (pnlItems.Controls.Count == 0)
            {
                location_Y = location_Y + 13;
            }
        }

        /// <summary>
        /// Returns the label column width for the parameter rows: the widest parameter name
        /// measured in _NormalFont, at least 60, plus 5. Offset is ignored. Example: names
        /// measuring 48 and 72 pixels give 77, and names all under 60 give 65. The raw names are
        /// measured, not the localized or title-cased text that CreateParamControl puts on the
        /// labels.
        /// </summary>
        private int GetMaxParamNameWidth(TickerChartLib.ParamCollection formulaParams)
        {
            int lblWidth = 60;

            for (int i = 0; i < formulaParams.Count; i++)
            {
                FormulaParam param = _FormulaArea.Formulas[_SelectedFormulaIndex].Params[i];
                if (string.Equals(param.Name, "Offset", StringComparison.CurrentCultureIgnoreCase))
                    continue;


                int currentLabelWidth = TextRenderer.MeasureText(param.Name, _NormalFont).Width;

                lblWidth = Math.Max(lblWidth, currentLabelWidth);
            }

            if (lblWidth != int.MinValue)
                lblWidth += 5;

            return lblWidth;
        }

        /// <summary>
        /// Builds one parameter row: a label plus the value controls chosen by the parameter's type
        /// and, for combos, by its name. The caller adds the returned controls to its container.
        /// Spaces in the name become underscores before the checks, and the three names Period,
        /// Method and Class_Size get localized labels. Other names are lower-cased and title-cased,
        /// so StdDev is shown as Stddev.
        /// </summary>
        private List<Control> CreateParamControl(FormulaParam formulaParam, Point lblLocation, Point valueLocation, int controlMaxWidth)
        {
            List<Control> lstControls = new List<Control>();

            string paramNameInterpreted = formulaParam.Name.Replace(' ', '_');
            if (string.Equals(paramNameInterpreted, "Period", StringComparison.CurrentCultureIgnoreCase))
                paramNameInterpreted = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Label_Item_Period", 69);
            else if (string.Equals(paramNameInterpreted, "Method", StringComparison.CurrentCultureIgnoreCase))
                paramNameInterpreted = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_41", 68);
            else if (string.Equals(paramNameInterpreted, "Class_Size", StringComparison.CurrentCultureIgnoreCase))
                paramNameInterpreted = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Label_Item_Bar_Size", 85);

            CustomLabel lblNo = new CustomLabel();
            lblNo.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(paramNameInterpreted.ToLower());
            lblNo.AutoSize = true;

            // The label sits 2 pixels above the requested spot so its text lines up with the
            // taller value control.
            lblNo.Location = new Point(lblLocation.X, lblLocation.Y - 2);
            lblNo.NonResizableFont = true;
            lblNo.SetFont(_NormalFont);
            lstControls.Add(lblNo);

            // Only Numeric and Combo parameters get a value control; any other type, or a combo
            // whose name is not listed, yields the label alone.
            switch (formulaParam.ParamType)
            {
                #region NumericUpDown

                case FormulaParamType.Numeric:
                    lstControls.AddRange(CreateNumericUpDownAndSlider(formulaParam, valueLocation, controlMaxWidth));
                    break; 
                #endregion

                #region ComboBox

                case FormulaParamType.Combo:
                    // Unlike the ignore-case checks above, this switch matches the parameter's
                    // Name exactly.
                    switch (formulaParam.Name)
                    {
                        case "Anchor":
                            lstControls.AddRange(CreateAnchorComboBox(formulaParam, valueLocation, controlMaxWidth));
                            break;
                        case "MAType":
                            lstControls.AddRange(CreateMATypeComboBox(formulaParam, valueLocation, controlMaxWidth));
                            break;
                        case "Method":
                            lstControls.AddRange(CreateMethodComboBox(formulaParam, valueLocation, controlMaxWidth));
                            break;
                        case "RegressionType":
                            lstControls.AddRange(CreateRegressionTypeComboBox(formulaParam, valueLocation, controlMaxWidth));
                            break;
                        case "Source":
                            lstControls.AddRange(CreateSourceComboBox(formulaParam, valueLocation, controlMaxWidth));
                            break;
                        case "PanelMode":
                            lstControls.AddRange(CreatePanelComboBox(valueLocation, controlMaxWidth));
                            break;
                        case "Scale":
                            lstControls.AddRange(CreateScaleComboBox(valueLocation, controlMaxWidth));
                            break;
                        case "RowsLayout":
                            lstControls.AddRange(CreateRowsLayoutComboBox(valueLocation, controlMaxWidth));
                            break;
                        case "CompareWithCompany":
                            lstControls.AddRange(CreateCompareWithCompanyCompleteTextBox(valueLocation, controlMaxWidth));
                            break;
                    }
                    break; 
                #endregion
            }
            return lstControls;
        }

        /// <summary>
        /// Builds a numeric box and a track bar to its right and keeps them in step. The box's
        /// range comes from the parameter's MinValue and MaxValue, with a zero minimum replaced by
        /// the step, and the initial value is clamped into that range. The bar's range is capped at
        /// 100 and also follows the override range from GetIndicatorParamValues. Only the box's
        /// ValueChanged handler writes to the formula, so moving the bar writes through the box.
        /// </summary>
        private List<Control> CreateNumericUpDownAndSlider(FormulaParam param, Point location, int maxWidth)
        {
            List<Control> lstControls = new List<Control>();
            bool syncEnabled = false;

            CustomNumericUpDown numMultiplier = new CustomNumericUpDown();
            CustomTrackBar tbrMultiplier = new CustomTrackBar();
            numMultiplier.Name = param.Name;

            decimal mx, mn, stp;
            int plc;
            // For MassIndex and the listed parabolic formulas this returns a narrower range, a
            // fractional step and decimal places; otherwise the parameter's own limits with step 1
            // and no decimals.
            GetIndicatorParamValues(param, out mx, out mn, out stp, out plc);

            // Example: MinValue "0" with step 1 gives a minimum of 1, and with step 0.1 a minimum
            // of 0.1. The box's limits always come from the parameter, never from the override
            // range.
            numMultiplier.MinValue = (Common.ConversionUtils.ToDecimal(param.MinValue) == 0 ? stp : Common.ConversionUtils.ToDecimal(param.MinValue));
            numMultiplier.MaxValue = Common.ConversionUtils.ToDecimal(param.MaxValue);

            // Example: a stored value of 250 with MaxValue 200 starts the box at 200; the formula
            // keeps 250 until the user changes the value.
            decimal d = Common.ConversionUtils.ToDecimal(param.Value);
            d = Math.Max(d, numMultiplier.MinValue);
            d = Math.Min(d, numMultiplier.MaxValue);

            numMultiplier.NumValue = d;

            numMultiplier.Step = stp;
            numMultiplier.Size = new Size(70, 22);
            numMultiplier.Location = location;
            numMultiplier.Font = _SmallNumberFont;
            numMultiplier.DecimalPlaces = plc;
            numMultiplier.RightToLeft = RightToLeft.No;

            #region If value > 100 it's not to be exposed in the track bar since it'll mess up the user experience

            tbrMultiplier.Location = new Point(location.X + 75, location.Y + 1);
            tbrMultiplier.Size = new Size(maxWidth - 75, 20);
            // Example: with a maximum of 500 the box accepts up to 500 while the bar stops at 100.
            tbrMultiplier.MaximumValue = Math.Min(mx, 100);
            tbrMultiplier.MinimumValue = Math.Max(mn, numMultiplier.MinValue);
            tbrMultiplier.Step = stp;
            tbrMultiplier.Value = numMultiplier.NumValue;
            tbrMultiplier.RightToLeft = RightToLeft.No;

            #endregion

            // syncEnabled is cleared while the box pushes its value into the bar, so the bar's
            // ValueChanged does not write the value back into the box. Both handlers are attached
            // only after the initial values are set, so building the row writes nothing to the
            // formula.
            syncEnabled = true;
            numMultiplier.ValueChanged += delegate(object s, EventArgs e)
            {
                syncEnabled = false;
                tbrMultiplier.Value = numMultiplier.NumValue;
                syncEnabled = true;
                // The value goes through float and the current culture's ToString: 14 is stored as
                // "14" and 0.1 as "0.1" under a culture with a dot decimal separator.
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name, ((float)numMultiplier.NumValue).ToString());
                // Passing the name lets BindFormula update the chart's future bars when the
                // formula reports that this parameter changes its horizontal shift.
                BindFormula(param.Name);
            };

            tbrMultiplier.ValueChanged += delegate(object s, EventArgs e)
            {
                if (!syncEnabled)
                    return;
                numMultiplier.NumValue = tbrMultiplier.Value;
            };

            lstControls.Add(numMultiplier);
            lstControls.Add(tbrMultiplier);
            return lstControls;
        }

        /// <summary>
        /// Combo with a fixed list of anchor choices. The stored value is selected before the
        /// handler is attached, so building the control writes nothing; later selections store the
        /// item text and rebind.
        /// </summary>
        private List<Control> CreateAnchorComboBox(FormulaParam param, Point location, int maxWidth)
        {

            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.RightToLeft = RightToLeft.No;
            cmb.Items.AddRange(new object[] { "Open", "Sum", "Average", "Max", "Min" });
            cmb.SelectedItem = param.Value;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name,
                    cmb.SelectedItem.ToString());

                BindFormula(param.Name);
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Same pattern with a fixed list of moving-average types; the item text is stored as the
        /// parameter value.
        /// </summary>
        private List<Control> CreateMATypeComboBox(FormulaParam param, Point location, int maxWidth)
        {

            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.RightToLeft = RightToLeft.No;
            cmb.Items.AddRange(new object[] { "Simple", "Exponential" , "Weighted",
                "Double Exponential","Triangular" ,"T3 Moving Average" , "Time Series" });
            cmb.SelectedItem = param.Value;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name,
                    cmb.SelectedItem.ToString());

                BindFormula(param.Name);
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Same pattern with a fixed list of two method names.
        /// </summary>
        private List<Control> CreateMethodComboBox(FormulaParam param, Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.RightToLeft = RightToLeft.No;
            cmb.Items.AddRange(new object[] { "Series", "Fourier Series" });
            cmb.SelectedItem = param.Value;
            cmb.NonResizableFont = true;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name,
                    cmb.SelectedItem.ToString());

                BindFormula(param.Name);
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Same pattern with a fixed list of four regression types.
        /// </summary>
        private List<Control> CreateRegressionTypeComboBox(FormulaParam param, Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.RightToLeft = RightToLeft.No;
            cmb.Items.AddRange(new object[] { "Linear", "Exponential", "Quadratic", "Cubic" });
            cmb.SelectedItem = param.Value;
            cmb.NonResizableFont = true;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name,
                    cmb.SelectedItem.ToString());

                BindFormula(param.Name);
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Builds the list of series the indicator may take as its source from every series of
        /// every package in every chart area. Unnamed, settings, profile, "#"-prefixed and "P" and
        /// "LOW" series are skipped. A PRICE series adds five items, Open, Sum, Average, Max and
        /// Min, tied to its area, any series starting with CUS adds one Constants item, and any
        /// other series is added unless it belongs to the edited formula itself. The stored value
        /// picks the selection, with the first item as fallback.
        /// </summary>
        private List<Control> CreateSourceComboBox(FormulaParam param, Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.RightToLeft = RightToLeft.No;

            foreach (FormulaArea area in _Chart.ChartWinControl1.Chart.Areas)
            {
                foreach (FormulaPackage pack in area.Packages)
                {
                    foreach (FormulaData data in pack)
                    {
                        if (string.IsNullOrEmpty(data.Name))
                            continue;
                        if (data.FormulaType == FormulaType.Settings)
                            continue;
                        if (data.RenderType == FormulaRenderType.Profile)
                            continue;
                        if (data.Name == null && (data.ParentFormula.FormulaName.Contains("UserFavorit") || data.ParentFormula.FormulaName.Contains("UserBag")))
                            continue;
                        // The "#" check ignores case, while the PRICE comparison below is exact.
                        if (data.Name.StartsWith("#", StringComparison.InvariantCultureIgnoreCase))
                            continue;
                        if (data.Name.ToUpper() == "P")
                            continue;
                        if (data.Name.ToUpper() == "LOW")
                            continue;
                        if (data.Name == "PRICE")
                        {

                            ComboItem com = new ComboItem("Open", area);
                            cmb.Items.Add(com);
                            com = new ComboItem("Sum", area);
                            cmb.Items.Add(com);
                            com = new ComboItem("Average", area);
                            cmb.Items.Add(com);
                            com = new ComboItem("Max", area);
                            cmb.Items.Add(com);
                            com = new ComboItem("Min", area);
                            cmb.Items.Add(com);
                        }
                        else if (data.Name.StartsWith("CUS", StringComparison.OrdinalIgnoreCase))
                        {
                            ComboItem com = new ComboItem("Constants", area);
                            // Contains uses the item's equality, so a second CUS series in the
                            // same area does not add a second Constants item when ComboItem treats
                            // such items as equal.
                            if (!cmb.Items.Contains(com))
                                cmb.Items.Add(com);
                        }
                        else
                        {
                            bool bExisted = false;
                            // A series whose name matches one in the edited package, with parent
                            // formula names equal after removing "@", is the formula's own output
                            // and is not offered as its source.
                            foreach (FormulaData existData in _FormulaArea.Packages[_SelectedFormulaIndex])
                            {
                                if (data.Name == existData.Name)
                                {
                                    string existedFormulaParentName = data.ParentFormula.Name;
                                    if (existedFormulaParentName.StartsWith("@"))
                                        existedFormulaParentName = existedFormulaParentName.Replace("@", "");
                                    string currentFormulaParentName = existData.ParentFormula.Name;
                                    if (currentFormulaParentName.StartsWith("@"))
                                        currentFormulaParentName = currentFormulaParentName.Replace("@", "");
                                    if (existedFormulaParentName == currentFormulaParentName)
                                    {
                                        bExisted = true;
                                        break;
                                    }
                                }
                            }

                            if (!bExisted)
                            {
                                ComboItem com = new ComboItem(null, area);
                                // The shown name is the parent formula's FormulaName, or its
                                // LegendName when FormulaName starts with the prefix tested here.
                                string selectText = data.ParentFormula.FormulaName.StartsWith("Â·") ? data.ParentFormula.LegendName : data.ParentFormula.FormulaName;
                                // A package with a single true series is listed by the formula
                                // name alone; otherwise the series is appended, for example
                                // "MACD.SIGNAL()" for the SIGNAL series of a MACD package with
                                // three true series.
                                if (CountTrueSeries(pack) == 1)
                                    com.Name = selectText;
                                else
                                    com.Name = selectText + @"." + data.Name + @"()";
                                if (!cmb.Items.Contains(com))
                                    cmb.Items.Add(com);
                            }
                        }
                    }
                }
            }

            // The stored value is matched against item names exactly, first match winning. With no
            // match the first item is shown, but the parameter itself stays unchanged until the
            // user picks an item, since the handler is attached after this selection. An empty
            // list leaves no selection.
            int selectedIndex = -1;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((ComboItem)cmb.Items[i]).Name.Equals(param.Value))
                {
                    selectedIndex = i;
                    break;
                }

            }
            if (cmb.Items.Count > 0)
            {
                if (selectedIndex == -1)
                    selectedIndex = 0;

                cmb.SelectedIndex = selectedIndex;
            }
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam(param.Name,
                ((ComboItem)(cmb.SelectedItem)).Name);

                BindFormula(param.Name);
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Method to count True Series.
        /// </summary>
        private int CountTrueSeries(FormulaPackage pack)
        {
            // Counts the series drawn as part of the formula: Price series and series included in
            // the formula base, excluding profile-rendered ones. Horizontal-line series, which are
            // settings not in the base, are not counted. The count names source items, decides the
            // labels in the color list and removes the Color tab when it is zero.
            int cnt = 0;

            foreach (FormulaData data in pack)
            {
                if (data.FormulaType == FormulaType.Price || data.IsIncludedInFormulaBase)
                    if (data.RenderType != FormulaRenderType.Profile)
                        cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Search box for the CompareWithCompany parameter, preset from its stored value. The
        /// handler captures the formula object itself, which stays correct after a panel move
        /// because the same object moves to the new area.
        /// </summary>
        private List<Control> CreateCompareWithCompanyCompleteTextBox(Point location, int maxWidth)
        {
            CustomAutoCompleteTextBoxControl cmb = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            FormulaBase currentFormula = _FormulaArea.Formulas[_SelectedFormulaIndex];

            cmb.Size = new Size(maxWidth, 26);
            cmb.RightToLeft = RightToLeft.No;
            cmb.DefaultText = FormTextLocalizer.ArabizingFormText("From_Chart_Other_Window_Label_CompanySearching", 107);
            cmb.Location = new Point(location.X, location.Y - 2);

            cmb.SetSelectedItem(currentFormula.Params["CompareWithCompany"].Value);
            cmb.ItemSelected += delegate(CompanyRowInfo company)
            {
                // A selection made while the box text is empty is ignored. BindFormula is called
                // without a name, so no future-bar update is checked.
                if (!string.IsNullOrEmpty(cmb.Text))
                {
                    currentFormula.SetParam("CompareWithCompany", company.Symbol);
                    BindFormula();
                }
            };

            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Rows/Columns combo writing the formula's RowsLayout parameter and redrawing without a
        /// rebind. Here the handler is attached before the initial selection, so any change event
        /// the combo raises for that assignment already stores the shown value.
        /// </summary>
        private List<Control> CreateRowsLayoutComboBox(Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.Items.Add(new ExtendedComboBoxItem("Rows", "Rows"));
            cmb.Items.Add(new ExtendedComboBoxItem("Columns", "Columns"));
            cmb.RightToLeft = RightToLeft.No;
            cmb.Name = "Rows_Layout_Control";
            cmb.NonResizableFont = true;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                _FormulaArea.Formulas[_SelectedFormulaIndex].SetParam("RowsLayout",
                    ((ExtendedComboBoxItem)cmb.SelectedItem).ItemValue);

                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };
            string val = _FormulaArea.Formulas[_SelectedFormulaIndex].Params["RowsLayout"]?.Value;
            // Any stored value other than "Rows" is shown as Columns, as is a formula that stores
            // none (most indicators have no RowsLayout parameter).
            cmb.SelectedIndex = val == "Rows" ? 0 : 1;
            cmb.Location = location;
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Linear or semi-logarithmic scale chosen by the Y-axis index: 0 is Linear, 1 is
        /// Semi-Logarithmic. As with the rows combo, the handler is attached before the initial
        /// selection is made from the formula's AxisYIndex.
        /// </summary>
        private List<Control> CreateScaleComboBox(Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_SmallNumberFont);
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.Items.Add(new ExtendedComboBoxItem("Linear", "Linear"));
            cmb.Items.Add(new ExtendedComboBoxItem("Semi-Logarithmic", "Semi-Logarithmic"));
            cmb.RightToLeft = RightToLeft.No;
            cmb.Name = "Scale_Control";
            cmb.NonResizableFont = true;
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                // The index is set on the formula and on every series of its package so all of
                // them move to the same axis, and then the Y axes are rebuilt and the chart data
                // rebound.
                _FormulaArea.Formulas[_SelectedFormulaIndex].AxisYIndex = cmb.SelectedIndex;

                foreach (object data in _FormulaArea.Packages[_SelectedFormulaIndex])
                {
                    ((FormulaData)data).AxisYIndex = cmb.SelectedIndex;
                }

                _Chart.ChartWinControl1.Chart.ExtendYAxis(TwoYAxisType.None);
                _Chart.ChartWinControl1.BindData();
            };
            cmb.SelectedIndex = _FormulaArea.Formulas[_SelectedFormulaIndex].AxisYIndex;
            cmb.Location = location;
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Company selector for a CompanyFinancialIndicator: one radio for the chart's own symbol,
        /// one for another company, and a search box right of the second radio that is enabled only
        /// while that radio is checked. Its width is the space left after the second radio and 10
        /// pixels, 354 - 130 - 10 = 214 in English. The handlers write SymbolCategory and
        /// FieldOtherSymbol into the formula and rebind.
        /// </summary>
        private List<Control> CreateFinancialIndicatorSelectedSymbolParams(int maxWidth)
        {
            List<Control> lstControls = new List<Control>();

            CompanyFinancialIndicator financialIndicator = (CompanyFinancialIndicator)_FormulaArea.Formulas[_SelectedFormulaIndex];

            CustomRadioButton chkSelectedCompany = new CustomRadioButton();
            CustomRadioButton chkCustomCompany = new CustomRadioButton();
            CustomAutoCompleteTextBoxControl cmb = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);

            chkSelectedCompany.BackColor = Color.Transparent;
            chkSelectedCompany.Location = new Point(5, 7);
            chkSelectedCompany.Size = new Size(180, 22);
            chkSelectedCompany.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
            chkSelectedCompany.NonResizableFont = true;
            chkSelectedCompany.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_52", 108);
            lstControls.Add(chkSelectedCompany);

            chkCustomCompany.BackColor = Color.Transparent;
            chkCustomCompany.Location = new Point(chkSelectedCompany.Left, chkSelectedCompany.Bottom + 10);
            // The other-company radio is narrower in Arabic, which also widens the search box
            // placed after it.
            chkCustomCompany.Size = new Size((GlobalFlags.IsArabic ? 90 : 130), 22);
            chkCustomCompany.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
            chkCustomCompany.NonResizableFont = true;
            chkCustomCompany.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_53", 109);
            lstControls.Add(chkCustomCompany);



            cmb.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
            cmb.DefaultText = FormTextLocalizer.ArabizingFormText("From_Chart_Other_Window_Label_CompanySearching", 107);
            cmb.Location = new Point(chkCustomCompany.Right, chkCustomCompany.Top - 2);
            cmb.Size = new Size(maxWidth - chkCustomCompany.Width - 10, 26);
            lstControls.Add(cmb);


            // Enum.Parse throws when SymbolCategory is not a member name of
            // FinancialFieldSymbolType; a member other than the two handled leaves both radios
            // unchecked and the search box disabled.
            switch ((FinancialFieldSymbolType)Enum.Parse(typeof(FinancialFieldSymbolType), financialIndicator.SymbolCategory))
            {
                case FinancialFieldSymbolType.MainChartSymbol:
                    chkSelectedCompany.Checked = true;
                    break;
                case FinancialFieldSymbolType.OtherChartSymbol:
                    chkCustomCompany.Checked = true;
                    break;
            }
            if (chkCustomCompany.Checked)
                cmb.SetSelectedItem(financialIndicator.FieldOtherSymbol);

            cmb.Enabled = chkCustomCompany.Checked;

            // Clicking the own-symbol radio records the category from its state, updates the
            // search box's enabled state and rebinds.
            chkSelectedCompany.CheckedChanged += delegate(object s, EventArgs e)
            {
                ((CompanyFinancialIndicator)(_FormulaArea.Formulas[_SelectedFormulaIndex])).SymbolCategory = (chkSelectedCompany.Checked ? FinancialFieldSymbolType.MainChartSymbol.ToString() : FinancialFieldSymbolType.OtherChartSymbol.ToString());
                cmb.Enabled = chkCustomCompany.Checked;
                BindFormula();
            };
            // This handler changes FieldOtherSymbol, and the search box's enabled state, only when
            // a company is already selected in the box: the company's symbol while custom is
            // checked, an empty string otherwise.
            chkCustomCompany.CheckedChanged += delegate(object s, EventArgs e)
            {
                CompanyFinancialIndicator indicator = ((CompanyFinancialIndicator)_FormulaArea.Formulas[_SelectedFormulaIndex]);
                indicator.SymbolCategory = (chkSelectedCompany.Checked ? FinancialFieldSymbolType.MainChartSymbol.ToString() : FinancialFieldSymbolType.OtherChartSymbol.ToString());


                CompanyRowInfo selectedCompany = cmb.SelectedCompany;
                if (selectedCompany != null)
                {
                    indicator.FieldOtherSymbol = (chkCustomCompany.Checked ? selectedCompany.Symbol : (string.Empty));
                    cmb.Enabled = chkCustomCompany.Checked;
                }

                BindFormula();
            };
            // While the own-symbol radio is checked, a selected company does not change the
            // source; the chart's own symbol is stored instead.
            cmb.ItemSelected += delegate(CompanyRowInfo company)
            {
                if (!string.IsNullOrEmpty(cmb.Text))
                {
                    CompanyFinancialIndicator indicator = (CompanyFinancialIndicator)_FormulaArea.Formulas[_SelectedFormulaIndex];
                    string customSymbol = company.Symbol;
                    indicator.FieldOtherSymbol = (chkCustomCompany.Checked ? customSymbol : _Chart.CompanySymbol);

                    BindFormula();
                }
            };

            return lstControls;
        }

        /// <summary>
        /// Combo that moves the formula to another panel. The first item, with no area, stands for
        /// a new panel; each other area is listed by name with the prefix characters removed,
        /// except main and Volume. MassIndex gets a localized label and an area whose first formula
        /// is a financial indicator shows that indicator's caption. The current area is selected by
        /// AreaID, falling back to the first item, so a formula in the main area, which is not
        /// listed, shows the new-panel item. The handler is attached after this selection, so
        /// building the combo moves nothing.
        /// </summary>
        private List<Control> CreatePanelComboBox(Point location, int maxWidth)
        {
            CustomComboBox cmb = new CustomComboBox(_NormalFont);
            cmb.Location = location;
            cmb.Size = new Size(maxWidth, 24);
            cmb.NonResizableFont = true;
            cmb.RightToLeft = RightToLeft.No;
            cmb.Items.Add(new ComboItem(FormTextLocalizer.ArabizingFormText("From_Homepage_Chart_Analysis_1", 78), null));
            for (int i = 0; i < _Chart.ChartWinControl1.Chart.Areas.Count; i++)
            {
                FormulaArea currentArea = _Chart.ChartWinControl1.Chart.Areas[i];
                ComboItem cmbItem = new ComboItem(currentArea.Name.Replace("Â·", ""), currentArea);
                if (string.Equals(cmbItem.Name, "main", StringComparison.CurrentCultureIgnoreCase) || string.Equals(cmbItem.Name, "Volume", StringComparison.CurrentCultureIgnoreCase))
                    continue;
                else if (string.Equals(cmbItem.Name, "MassIndex", StringComparison.CurrentCultureIgnoreCase))
                    cmbItem.Name = FormTextLocalizer.ArabizingFormText("From_Homepage_Chart_Analysis_2", 79);
                // An area may hold no formula (the chart's default panes, whose names the first
                // commit withholds); it is listed under its name.
                if (currentArea.Formulas.Count > 0 && currentArea.Formulas[0] is CompanyFinancialIndicator)
                {
                    CompanyFinancialIndicator financialIndicator = (CompanyFinancialIndicator)currentArea.Formulas[0];
                    cmbItem.Name = financialIndicator.FieldCaption;
                }
                cmb.Items.Add(cmbItem);
            }

            int selectedIndex = -1;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                ComboItem currentItem = (ComboItem)cmb.Items[i];
                if (currentItem.Area != null && currentItem.Area.AreaID == _FormulaArea.AreaID)
                {
                    selectedIndex = i;
                    break;
                }
            }

            if ((selectedIndex == -1) && (cmb.Items.Count > 0))
                selectedIndex = 0;

            if (selectedIndex != -1)
                cmb.SelectedIndex = selectedIndex;

            // Moves the formula and its package out of the current area, deleting that area when
            // it is not main and now empty, and into the chosen area or a newly created one. The
            // dialog's fields then point at the new location and the scale combo is synced.
            // Example: picking the formula's own area when it holds only this formula deletes that
            // area, so IndexOf returns -1 and a fresh area is created.
            cmb.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                FormulaArea newArea = ((ComboItem)cmb.SelectedItem).Area;
                FormulaBase currentFormula = _FormulaArea.Formulas[_SelectedFormulaIndex];
                FormulaPackage currentPackage = _FormulaArea.Packages[_SelectedFormulaIndex];

                _FormulaArea.Formulas.Remove(currentFormula);
                _FormulaArea.Packages.Remove(currentPackage);
                // The source area's data array is rebuilt after the removal.
                _FormulaArea.ReBuildFormulaDataArray();

                if (!_FormulaArea.IsMain && (_FormulaArea.Packages.Count == 0))
                    _Chart.ChartWinControl1.Chart.Areas.Remove(_FormulaArea);

                if ((newArea == null) || (_Chart.ChartWinControl1.Chart.Areas.IndexOf(newArea) == -1))
                {
                    // The new area is taken as the last one after AddArea, given a new GUID as
                    // AreaID and the height from GetNewAreaHeightPercent, and emptied of any
                    // formulas or packages before the moved pair is added, so it holds only this
                    // formula.
                    _Chart.ChartWinControl1.Chart.AddArea(currentFormula.Name);
                    newArea = _Chart.ChartWinControl1.Chart.Areas[_Chart.ChartWinControl1.Chart.Areas.Count - 1];
                    newArea.AreaID = Common.ConversionUtils.ToString(Guid.NewGuid());
                    newArea.HeightPercent = _Chart.ChartWinControl1.Chart.GetNewAreaHeightPercent();
                    newArea.Formulas.Clear();
                    newArea.Packages.Clear();
                    _Chart.ApplyChartColors();
                }

                // The pair goes to the end of the new area's lists, and the index is looked up
                // again there.
                newArea.Formulas.Add(currentFormula);
                newArea.Packages.Add(currentPackage);
                _Chart.TickerChartControl_Data.UpdateMinimumFutureBars();
                newArea.ReBuildFormulaDataArray();
                _FormulaArea = newArea;
                _SelectedFormulaIndex = _FormulaArea.Formulas.IndexOf(currentFormula);
                _FormulaArea.SelectedFormula = _FormulaArea.Formulas[_SelectedFormulaIndex];
                // The first series of the package becomes the area's selected data, so the package
                // must hold at least one series.
                _FormulaArea.SelectedData = _FormulaArea.Packages[_SelectedFormulaIndex][0];

                int selectedScaleIndex;
                // The chart recomputes the formula's Y-axis scale for its new area and returns the
                // index the scale combo should show.
                _Chart.UpdateFormulaYAxisScaleRequested(currentFormula.Name, _FormulaArea, _SelectedFormulaIndex, out selectedScaleIndex);

                //scale combo
                foreach (Control ctrl in m_pnl_General.Controls)
                {
                    // Only direct children of m_pnl_General are searched; setting the found
                    // combo's index runs its own handler, which then works on the updated area.
                    if (ctrl.GetType() == typeof(CustomComboBox) && ctrl.Name == "Scale_Control")
                    {
                        ((CustomComboBox)(ctrl)).SelectedIndex = selectedScaleIndex;
                        break;
                    }
                }

                _Chart.ChartWinControl1.BindData();
                _Chart.ChartNeedRedraw();
            };
            return new List<Control>() { cmb };
        }

        /// <summary>
        /// Lists the series whose colors and styles can be edited: visible series that are included
        /// in the formula base or are not settings, excluding profile-rendered ones. The same
        /// filter selects the series CreateDefault stores. Each item's Name is the series' index in
        /// the package and its Tag is the series. Selecting the first item lets
        /// lstSettings_ItemSelected load it into the editor when the list raises ItemSelected for
        /// that selection.
        /// </summary>
        private void CreateColorStyleTab()
        {
            bool bIsOneTrueSeries = CountTrueSeries(_FormulaArea.Packages[_SelectedFormulaIndex]) == 1;

            for (int i = 0; i < _FormulaArea.Packages[_SelectedFormulaIndex].Count; i++)
            {
                FormulaData data = _FormulaArea.Packages[_SelectedFormulaIndex][i];
                if (data.IsVisible == false)
                    continue;

                if (!(data.IsIncludedInFormulaBase || data.FormulaType != FormulaType.Settings))
                    continue;

                if (data.RenderType == FormulaRenderType.Profile)
                    continue;

                CustomListBoxItem item = new CustomListBoxItem();
                item.Name = i.ToString();
                // User indicators and financial indicator series are listed by series name;
                // otherwise a package with one true series is listed by its formula's name and a
                // package with several by series name.
                item.Text = IsUserIndicator ? data.Name : (data.IsFinancialIndicatorSeries ? data.Name : (bIsOneTrueSeries ? data.ParentFormula.Name : data.Name));
                item.Tag = data;
                m_lst_Colors.Items.Add(item);
            }

            if (m_lst_Colors.Items.Count > 0)
                m_lst_Colors.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the Volume Profile controls, each bound to a setting of the first series of the
        /// package; m_formula is that series, not the formula. Every handler writes its setting and
        /// redraws through NeedRedraw and Invalidate without rebinding the formula. Controls are
        /// placed relative to the ones built before them, and in Arabic their x positions are
        /// mirrored at the end.
        /// </summary>
        private void CreateVolumeProfileTab()
        {
            //General
            CustomCheckBox m_chk_VolumeProfileLineShow = new CustomCheckBox();
            LineWidthBar cli_VolumeProfileLine = new LineWidthBar();
            CustomImagesComboBox m_cmb_VolumeProfileLineRenderType = new CustomImagesComboBox();
            CustomColorPicker m_ColorPicker_VolumeProfile = new CustomColorPicker();
            CustomCheckBox m_chk_VolumeProfileBarsShow = new CustomCheckBox();

            CustomLabel m_lbl_VolumeProfileValueAreaDefinitionBasedOn = new CustomLabel();
            CustomNumericUpDown m_upd_VolumeProfileBarWidthPercentage = new CustomNumericUpDown();
            CustomLabel m_lbl_VolumeProfileBarWidthPercentage = new CustomLabel();
            CustomComboBox m_cmb_VolumeProfileValueAreaDefinitionBasedOn = new CustomComboBox(null);

            //Profile
            CustomLabel m_lbl_VolumeProfileValueAreaUpColor = new CustomLabel();
            ChooseColorIconControl m_color_VolumeProfileValueAreaUpColor = new ChooseColorIconControl();
            TransparncyTrackBar m_trb_VolumeProfileValueAreaUpColor = new TransparncyTrackBar();

            CustomLabel m_lbl_VolumeProfileValueAreaDownColor = new CustomLabel();
            ChooseColorIconControl m_color_VolumeProfileValueAreaDownColor = new ChooseColorIconControl();
            TransparncyTrackBar m_trb_VolumeProfileValueAreaDownColor = new TransparncyTrackBar();

            CustomLabel m_lbl_VolumeProfileUpVolumeColor = new CustomLabel();
            ChooseColorIconControl m_color_VolumeProfileUpVolumeColor = new ChooseColorIconControl();
            TransparncyTrackBar m_trb_VolumeProfileUpVolumeColor = new TransparncyTrackBar();

            CustomLabel m_lbl_VolumeProfileDownVolumeColor = new CustomLabel();
            ChooseColorIconControl m_color_VolumeProfileDownVolumeColor = new ChooseColorIconControl();
            TransparncyTrackBar m_trb_VolumeProfileDownVolumeColor = new TransparncyTrackBar();

            CustomLabel m_lbl_VolumeProfileHistogramBoxColor = new CustomLabel();
            ChooseColorIconControl m_color_VolumeProfileHistogramBoxColor = new ChooseColorIconControl();
            TransparncyTrackBar m_trb_VolumeProfileHistogramBoxColor = new TransparncyTrackBar();

            FormulaData m_formula = _FormulaArea.Packages[_SelectedFormulaIndex][0];

            //chkVolumeProfileLineShow
            m_chk_VolumeProfileLineShow.AutoSize = true;
            m_chk_VolumeProfileLineShow.BackColor = Color.Transparent;
            m_chk_VolumeProfileLineShow.Location = new Point(10, 7);
            m_chk_VolumeProfileLineShow.Size = new Size(68, 22);
            m_chk_VolumeProfileLineShow.NonResizableFont = true;
            m_chk_VolumeProfileLineShow.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_54", 87);
            m_chk_VolumeProfileLineShow.TabIndex = 0;
            // The initial state is set before the handler is attached, so building the control
            // writes nothing back.
            m_chk_VolumeProfileLineShow.Checked = m_formula.VolumeProfile_VolumeProfileLine_Show;
            m_chk_VolumeProfileLineShow.CheckedChanged += delegate (object s, EventArgs e)
            {
                // Showing or hiding the profile line also enables or disables its width, dash
                // style and color controls.
                m_formula.VolumeProfile_VolumeProfileLine_Show = m_chk_VolumeProfileLineShow.Checked;
                cli_VolumeProfileLine.Enabled = m_chk_VolumeProfileLineShow.Checked;
                m_cmb_VolumeProfileLineRenderType.Enabled = m_chk_VolumeProfileLineShow.Checked;
                m_ColorPicker_VolumeProfile.Enabled = m_chk_VolumeProfileLineShow.Checked;

                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
                this.m_pnl_VolumeProfileSettings.Invalidate();
            };

            //wdtNumLine
            cli_VolumeProfileLine.LineSize = m_formula.VolumeProfile_VolumeProfileLine_Width;
            cli_VolumeProfileLine.Location = new Point(m_chk_VolumeProfileLineShow.Right + 20, m_chk_VolumeProfileLineShow.Top - 3);
            cli_VolumeProfileLine.Size = new Size(145, 18);
            cli_VolumeProfileLine.TabIndex = 1;
            cli_VolumeProfileLine.LineSizeChanged += delegate (object s, EventArgs e)
            {
                m_formula.VolumeProfile_VolumeProfileLine_Width = cli_VolumeProfileLine.LineSize;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //cmbLineRenderType
            m_cmb_VolumeProfileLineRenderType.Location = new Point(cli_VolumeProfileLine.Right + 10, m_chk_VolumeProfileLineShow.Top);
            m_cmb_VolumeProfileLineRenderType.Size = new Size(105, 23);
            m_cmb_VolumeProfileLineRenderType.TabIndex = 2;
            // The combo is filled before its selection is set, since the selected index refers to
            // the fixed item order of FillVolumeProfileLineRenderType.
            FillVolumeProfileLineRenderType(m_cmb_VolumeProfileLineRenderType);
            SetSelectedVolumeProfileLineRenderType(m_cmb_VolumeProfileLineRenderType, m_formula.VolumeProfile_VolumeProfileLine_DashStyle);
            m_cmb_VolumeProfileLineRenderType.ItemSelected += delegate(object s, CustomImageComboItemBase e)
            {
                m_formula.VolumeProfile_VolumeProfileLine_DashStyle = GetSelectedVolumeProfileLineRenderType(m_cmb_VolumeProfileLineRenderType);

                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //m_ColorPicker_VolumeProfile.
            m_ColorPicker_VolumeProfile.Image = null;
            m_ColorPicker_VolumeProfile.Location = new Point(m_cmb_VolumeProfileLineRenderType.Right + 20, m_chk_VolumeProfileLineShow.Top);
            m_ColorPicker_VolumeProfile.MouseOverImage = null;
            m_ColorPicker_VolumeProfile.Size = new Size(86, 23);
            m_ColorPicker_VolumeProfile.TabIndex = 3;
            m_ColorPicker_VolumeProfile.Color = m_formula.VolumeProfile_VolumeProfileLine_Color;
            m_ColorPicker_VolumeProfile.ColorChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_VolumeProfileLine_Color = m_ColorPicker_VolumeProfile.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //chkVolumeProfileBarsShow
            m_chk_VolumeProfileBarsShow.AutoSize = true;
            m_chk_VolumeProfileBarsShow.BackColor = Color.Transparent;
            m_chk_VolumeProfileBarsShow.Location = new Point(m_chk_VolumeProfileLineShow.Left, m_chk_VolumeProfileLineShow.Bottom + 20);
            m_chk_VolumeProfileBarsShow.Size = new Size(68, 22);
            m_chk_VolumeProfileBarsShow.NonResizableFont = true;
            m_chk_VolumeProfileBarsShow.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_55", 88);
            m_chk_VolumeProfileBarsShow.TabIndex = 4;
            m_chk_VolumeProfileBarsShow.Checked = m_formula.VolumeProfile_ShowVolumeProfileBars;
            m_chk_VolumeProfileBarsShow.CheckedChanged += delegate (object s, EventArgs e)
            {
                m_formula.VolumeProfile_ShowVolumeProfileBars = m_chk_VolumeProfileBarsShow.Checked;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileValueAreaDefinitionBasedOn
            m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Location = new Point(m_chk_VolumeProfileLineShow.Left, m_chk_VolumeProfileBarsShow.Bottom + 20);
            m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Size = new Size(130, 18);
            m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_56", 90);

            //cmbVolumeProfileValueAreaDefinitionBasedOn
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.Location = new Point(m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Right + 12, m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Top - 3);
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.Size = new Size(90, 24);
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.NonResizableFont = true;
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.Items.Add(new ExtendedComboBoxItem(VolumeProfilePlacement.Left.ToString(), FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_58", 96)));
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.Items.Add(new ExtendedComboBoxItem(VolumeProfilePlacement.Right.ToString(), FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_59", 97)));
            // Right selects the second item and every other placement selects the first; the
            // items' values are the enum names that the handler parses back.
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.SelectedIndex = (m_formula.VolumeProfile_Placement == VolumeProfilePlacement.Right ? 1 : 0);
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.TabIndex = 6;
            m_cmb_VolumeProfileValueAreaDefinitionBasedOn.ComboBox_SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_Placement = (VolumeProfilePlacement)Enum.Parse(typeof(VolumeProfilePlacement), ((ExtendedComboBoxItem)m_cmb_VolumeProfileValueAreaDefinitionBasedOn.SelectedItem).ItemValue);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileWidthPercentageOfTheBox
            m_lbl_VolumeProfileBarWidthPercentage.Location = new Point(m_cmb_VolumeProfileValueAreaDefinitionBasedOn.Right + 20, m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Top);
            m_lbl_VolumeProfileBarWidthPercentage.Size = new Size(145, 18);
            m_lbl_VolumeProfileBarWidthPercentage.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_57", 89);

            //updVolumeProfileWidthPercentageOfTheBox
            m_upd_VolumeProfileBarWidthPercentage.MinValue = 1;
            // The width percentage is held between 1 and 100 in whole steps and stored as an int.
            m_upd_VolumeProfileBarWidthPercentage.MaxValue = 100;
            m_upd_VolumeProfileBarWidthPercentage.NumValue = m_formula.VolumeProfile_WidthPercentageOfTheBox;
            m_upd_VolumeProfileBarWidthPercentage.Step = 1;
            m_upd_VolumeProfileBarWidthPercentage.Size = new Size(70, 22);
            m_upd_VolumeProfileBarWidthPercentage.Location = new Point(m_lbl_VolumeProfileBarWidthPercentage.Right + 5, m_lbl_VolumeProfileBarWidthPercentage.Top - 2);
            m_upd_VolumeProfileBarWidthPercentage.DecimalPlaces = 0;
            m_upd_VolumeProfileBarWidthPercentage.TabIndex = 5;
            m_upd_VolumeProfileBarWidthPercentage.ValueChanged += delegate (object s, EventArgs e)
            {
                m_formula.VolumeProfile_WidthPercentageOfTheBox = (int)m_upd_VolumeProfileBarWidthPercentage.NumValue;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileValueAreaUpColor
            m_lbl_VolumeProfileValueAreaUpColor.Location = new Point(m_chk_VolumeProfileLineShow.Left, m_lbl_VolumeProfileValueAreaDefinitionBasedOn.Bottom + 25);
            m_lbl_VolumeProfileValueAreaUpColor.Size = new Size(120, 18);
            m_lbl_VolumeProfileValueAreaUpColor.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_60", 91);

            //color_VolumeProfileValueAreaUpColor
            m_color_VolumeProfileValueAreaUpColor.Color = m_formula.VolumeProfile_ValueAreaUpColor;
            m_color_VolumeProfileValueAreaUpColor.Location = new Point(m_lbl_VolumeProfileValueAreaUpColor.Right + 5, m_lbl_VolumeProfileValueAreaUpColor.Top);
            m_color_VolumeProfileValueAreaUpColor.Size = new Size(22, 18);
            m_color_VolumeProfileValueAreaUpColor.TabIndex = 7;
            m_color_VolumeProfileValueAreaUpColor.ColorChanged += delegate(object s, EventArgs e)
            {
                // Choosing a new color keeps the current transparency: the alpha is rebuilt from
                // the track bar, for example a bar at 55 gives alpha 200, and the bar is also
                // given the new color.
                m_formula.VolumeProfile_ValueAreaUpColor = Color.FromArgb(255 - m_trb_VolumeProfileValueAreaUpColor.Value, m_color_VolumeProfileValueAreaUpColor.Color);
                m_trb_VolumeProfileValueAreaUpColor.Color = m_color_VolumeProfileValueAreaUpColor.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //trb_VolumeProfileValueAreaUpColor
            m_trb_VolumeProfileValueAreaUpColor.Color = m_formula.VolumeProfile_ValueAreaUpColor;
            m_trb_VolumeProfileValueAreaUpColor.Location = new Point(m_color_VolumeProfileValueAreaUpColor.Right + 5, m_color_VolumeProfileValueAreaUpColor.Top);
            m_trb_VolumeProfileValueAreaUpColor.MaximumValue = 255;
            m_trb_VolumeProfileValueAreaUpColor.Size = new Size(80, 20);
            m_trb_VolumeProfileValueAreaUpColor.TabIndex = 3;
            // The bar shows transparency, the inverse of alpha: a stored alpha of 200 puts the bar
            // at 55.
            m_trb_VolumeProfileValueAreaUpColor.Value = 255 - (m_formula.VolumeProfile_ValueAreaUpColor).A;
            m_trb_VolumeProfileValueAreaUpColor.ValueChanged += delegate(object s, EventArgs e)
            {
                // Moving the bar to 100 stores the same color with alpha 155.
                m_formula.VolumeProfile_ValueAreaUpColor = Color.FromArgb(255 - m_trb_VolumeProfileValueAreaUpColor.Value, m_color_VolumeProfileValueAreaUpColor.Color);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileValueAreaDownColor
            m_lbl_VolumeProfileValueAreaDownColor.Location = new Point(m_chk_VolumeProfileLineShow.Left, m_lbl_VolumeProfileValueAreaUpColor.Bottom + 15);
            m_lbl_VolumeProfileValueAreaDownColor.Size = new Size(120, 18);
            m_lbl_VolumeProfileValueAreaDownColor.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_61", 92);

            //color_VolumeProfileValueAreaDownColor
            m_color_VolumeProfileValueAreaDownColor.Color = m_formula.VolumeProfile_ValueAreaDownColor;
            m_color_VolumeProfileValueAreaDownColor.Location = new Point(m_lbl_VolumeProfileValueAreaDownColor.Right + 5, m_lbl_VolumeProfileValueAreaDownColor.Top);
            m_color_VolumeProfileValueAreaDownColor.Size = new Size(22, 18);
            m_color_VolumeProfileValueAreaDownColor.ColorChanged += delegate(object s, EventArgs e)
            {
                // Down color of the value area, handled like the up color: the new color keeps the
                // bar's transparency.
                m_formula.VolumeProfile_ValueAreaDownColor = Color.FromArgb(255 - m_trb_VolumeProfileValueAreaDownColor.Value, m_color_VolumeProfileValueAreaDownColor.Color);
                m_trb_VolumeProfileValueAreaDownColor.Color = m_color_VolumeProfileValueAreaDownColor.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //trb_VolumeProfileValueAreaDownColor
            m_trb_VolumeProfileValueAreaDownColor.Color = m_formula.VolumeProfile_ValueAreaDownColor;
            m_trb_VolumeProfileValueAreaDownColor.Location = new Point(m_color_VolumeProfileValueAreaDownColor.Right + 5, m_color_VolumeProfileValueAreaDownColor.Top);
            m_trb_VolumeProfileValueAreaDownColor.MaximumValue = 255;
            m_trb_VolumeProfileValueAreaDownColor.Size = new Size(80, 20);
            m_trb_VolumeProfileValueAreaDownColor.TabIndex = 3;
            // The bar again shows 255 minus the stored alpha.
            m_trb_VolumeProfileValueAreaDownColor.Value = 255 - (m_formula.VolumeProfile_ValueAreaDownColor).A;
            m_trb_VolumeProfileValueAreaDownColor.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_trb_VolumeProfileValueAreaDownColor.ValueChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_ValueAreaDownColor = Color.FromArgb(255 - m_trb_VolumeProfileValueAreaDownColor.Value, m_color_VolumeProfileValueAreaDownColor.Color);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileUpVolumeColor
            m_lbl_VolumeProfileUpVolumeColor.Location = new Point(m_trb_VolumeProfileValueAreaUpColor.Right + 20, m_lbl_VolumeProfileValueAreaUpColor.Top);
            m_lbl_VolumeProfileUpVolumeColor.Size = new Size(107, 18);
            m_lbl_VolumeProfileUpVolumeColor.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_62", 93);

            //color_VolumeProfileUpVolumeColor
            m_color_VolumeProfileUpVolumeColor.Color = m_formula.VolumeProfile_UpVolumeColor;
            m_color_VolumeProfileUpVolumeColor.Location = new Point(m_lbl_VolumeProfileUpVolumeColor.Right + 5, m_lbl_VolumeProfileUpVolumeColor.Top);
            m_color_VolumeProfileUpVolumeColor.Size = new Size(22, 18);
            m_color_VolumeProfileUpVolumeColor.ColorChanged += delegate(object s, EventArgs e)
            {
                // Up-volume color, same pattern: the new color takes alpha 255 minus the bar
                // value.
                m_formula.VolumeProfile_UpVolumeColor = Color.FromArgb(255 - m_trb_VolumeProfileUpVolumeColor.Value, m_color_VolumeProfileUpVolumeColor.Color);
                m_trb_VolumeProfileUpVolumeColor.Color = m_color_VolumeProfileUpVolumeColor.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //trb_VolumeProfileUpVolumeColor
            m_trb_VolumeProfileUpVolumeColor.Color = m_formula.VolumeProfile_UpVolumeColor;
            m_trb_VolumeProfileUpVolumeColor.Location = new Point(m_color_VolumeProfileUpVolumeColor.Right + 5, m_color_VolumeProfileUpVolumeColor.Top);
            m_trb_VolumeProfileUpVolumeColor.MaximumValue = 255;
            m_trb_VolumeProfileUpVolumeColor.Size = new Size(80, 20);
            // A fully opaque stored color, alpha 255, puts the bar at 0.
            m_trb_VolumeProfileUpVolumeColor.Value = 255 - (m_formula.VolumeProfile_UpVolumeColor).A;
            m_trb_VolumeProfileUpVolumeColor.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_trb_VolumeProfileUpVolumeColor.ValueChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_UpVolumeColor = Color.FromArgb(255 - m_trb_VolumeProfileUpVolumeColor.Value, m_color_VolumeProfileUpVolumeColor.Color);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileDownVolumeColor
            m_lbl_VolumeProfileDownVolumeColor.Location = new Point(m_lbl_VolumeProfileUpVolumeColor.Left, m_lbl_VolumeProfileUpVolumeColor.Bottom + 15);
            m_lbl_VolumeProfileDownVolumeColor.Size = new Size(107, 18);
            m_lbl_VolumeProfileDownVolumeColor.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_63", 94);

            //color_VolumeProfileDownVolumeColor
            m_color_VolumeProfileDownVolumeColor.Color = m_formula.VolumeProfile_DownVolumeColor;
            m_color_VolumeProfileDownVolumeColor.Location = new Point(m_lbl_VolumeProfileDownVolumeColor.Right + 5, m_lbl_VolumeProfileDownVolumeColor.Top);
            m_color_VolumeProfileDownVolumeColor.Size = new Size(22, 18);
            m_color_VolumeProfileDownVolumeColor.ColorChanged += delegate(object s, EventArgs e)
            {
                // Down-volume color, same pattern.
                m_formula.VolumeProfile_DownVolumeColor = Color.FromArgb(255 - m_trb_VolumeProfileDownVolumeColor.Value, m_color_VolumeProfileDownVolumeColor.Color);
                m_trb_VolumeProfileDownVolumeColor.Color = m_color_VolumeProfileDownVolumeColor.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //trb_VolumeProfileDownVolumeColor
            m_trb_VolumeProfileDownVolumeColor.Color = m_formula.VolumeProfile_DownVolumeColor;
            m_trb_VolumeProfileDownVolumeColor.Location = new Point(m_color_VolumeProfileDownVolumeColor.Right + 5, m_color_VolumeProfileDownVolumeColor.Top);
            m_trb_VolumeProfileDownVolumeColor.MaximumValue = 255;
            m_trb_VolumeProfileDownVolumeColor.Size = new Size(80, 20);
            // Bar position from the stored alpha, as above.
            m_trb_VolumeProfileDownVolumeColor.Value = 255 - (m_formula.VolumeProfile_DownVolumeColor).A;
            m_trb_VolumeProfileDownVolumeColor.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_trb_VolumeProfileDownVolumeColor.ValueChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_DownVolumeColor = Color.FromArgb(255 - m_trb_VolumeProfileDownVolumeColor.Value, m_color_VolumeProfileDownVolumeColor.Color);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            //lblVolumeProfileHistogramBoxColor
            m_lbl_VolumeProfileHistogramBoxColor.Location = new Point(m_chk_VolumeProfileLineShow.Left, m_lbl_VolumeProfileValueAreaDownColor.Bottom + 15);
            m_lbl_VolumeProfileHistogramBoxColor.Size = new Size(120, 18);
            m_lbl_VolumeProfileHistogramBoxColor.Text = FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_64", 95);

            //color_VolumeProfileHistogramBoxColor
            m_color_VolumeProfileHistogramBoxColor.Color = m_formula.VolumeProfile_HistogramBoxColor;
            m_color_VolumeProfileHistogramBoxColor.Location = new Point(m_lbl_VolumeProfileHistogramBoxColor.Right + 5, m_lbl_VolumeProfileHistogramBoxColor.Top);
            m_color_VolumeProfileHistogramBoxColor.Size = new Size(22, 18);
            m_color_VolumeProfileHistogramBoxColor.ColorChanged += delegate(object s, EventArgs e)
            {
                // Histogram box color, same pattern; these three controls are placed on the panel
                // only for Profile formulas.
                m_formula.VolumeProfile_HistogramBoxColor = Color.FromArgb(255 - m_trb_VolumeProfileHistogramBoxColor.Value, m_color_VolumeProfileHistogramBoxColor.Color);
                m_trb_VolumeProfileHistogramBoxColor.Color = m_color_VolumeProfileHistogramBoxColor.Color;
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();

            };

            //trb_VolumeProfileHistogramBoxColor
            m_trb_VolumeProfileHistogramBoxColor.Color = m_formula.VolumeProfile_HistogramBoxColor;
            m_trb_VolumeProfileHistogramBoxColor.Location = new Point(m_color_VolumeProfileHistogramBoxColor.Right + 5, m_color_VolumeProfileHistogramBoxColor.Top);
            m_trb_VolumeProfileHistogramBoxColor.MaximumValue = 255;
            m_trb_VolumeProfileHistogramBoxColor.Name = "trBar_VolumeProfileHistogramBoxColor";
            m_trb_VolumeProfileHistogramBoxColor.Size = new Size(80, 20);
            // Bar position from the histogram box color's alpha.
            m_trb_VolumeProfileHistogramBoxColor.Value = 255 - (m_formula.VolumeProfile_HistogramBoxColor).A;
            m_trb_VolumeProfileHistogramBoxColor.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_trb_VolumeProfileHistogramBoxColor.ValueChanged += delegate(object s, EventArgs e)
            {
                m_formula.VolumeProfile_HistogramBoxColor = Color.FromArgb(255 - m_trb_VolumeProfileHistogramBoxColor.Value, m_color_VolumeProfileHistogramBoxColor.Color);
                _Chart.ChartWinControl1.NeedRedraw();
                _Chart.ChartWinControl1.Invalidate();
            };

            m_pnl_VolumeProfileSettings.Controls.Add(m_chk_VolumeProfileLineShow);
            m_pnl_VolumeProfileSettings.Controls.Add(cli_VolumeProfileLine);
            m_pnl_VolumeProfileSettings.Controls.Add(m_cmb_VolumeProfileLineRenderType);
            m_pnl_VolumeProfileSettings.Controls.Add(m_ColorPicker_VolumeProfile);
            m_pnl_VolumeProfileSettings.Controls.Add(m_chk_VolumeProfileBarsShow);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileBarWidthPercentage);
            m_pnl_VolumeProfileSettings.Controls.Add(m_upd_VolumeProfileBarWidthPercentage);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileValueAreaDefinitionBasedOn);
            m_pnl_VolumeProfileSettings.Controls.Add(m_cmb_VolumeProfileValueAreaDefinitionBasedOn);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileValueAreaUpColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_color_VolumeProfileValueAreaUpColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_trb_VolumeProfileValueAreaUpColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileValueAreaDownColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_color_VolumeProfileValueAreaDownColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_trb_VolumeProfileValueAreaDownColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileUpVolumeColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_color_VolumeProfileUpVolumeColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_trb_VolumeProfileUpVolumeColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileDownVolumeColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_color_VolumeProfileDownVolumeColor);
            m_pnl_VolumeProfileSettings.Controls.Add(m_trb_VolumeProfileDownVolumeColor);

            // Volume formulas do not get the histogram box color controls.
            if (_FormulaArea.Formulas[_SelectedFormulaIndex].Name == "Profile")
            {
                m_pnl_VolumeProfileSettings.Controls.Add(m_lbl_VolumeProfileHistogramBoxColor);
                m_pnl_VolumeProfileSettings.Controls.Add(m_color_VolumeProfileHistogramBoxColor);
                m_pnl_VolumeProfileSettings.Controls.Add(m_trb_VolumeProfileHistogramBoxColor);
            }

            //For RTL Mode
            if (GlobalFlags.IsArabic)
            {
                foreach (Control control in m_pnl_VolumeProfileSettings.Controls)
                {
                    control.Location = new Point((m_pnl_VolumeProfileSettings.Width - control.Size.Width - control.Location.X), control.Location.Y);
                }
            }
        }

        /// <summary>
        /// Adds the five dash styles in the fixed order Solid, Dash, Dot, DashDot, DashDotDot,
        /// which both dash-style switches below depend on.
        /// </summary>
        private void FillVolumeProfileLineRenderType(CustomImagesComboBox cmboVolumeProfileLineRenderType)
        {
            ImagedComboItem item1 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid);
            ImagedComboItem item2 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed);
            ImagedComboItem item3 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted);
            ImagedComboItem item4 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot);
            ImagedComboItem item5 = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot);

            cmboVolumeProfileLineRenderType.AddItems(new ImagedComboItem[] { item1, item2, item3, item4, item5 });
        }

        /// <summary>
        /// Maps a dash style to its item index; a style outside the five, such as Custom, leaves
        /// the selection unchanged.
        /// </summary>
        private void SetSelectedVolumeProfileLineRenderType(CustomImagesComboBox cmboVolumeProfileLineRenderType, System.Drawing.Drawing2D.DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case System.Drawing.Drawing2D.DashStyle.Solid:
                    cmboVolumeProfileLineRenderType.SelectedIndex = 0;
                    break;

                case System.Drawing.Drawing2D.DashStyle.Dash:
                    cmboVolumeProfileLineRenderType.SelectedIndex = 1;
                    break;

                case System.Drawing.Drawing2D.DashStyle.Dot:
                    cmboVolumeProfileLineRenderType.SelectedIndex = 2;
                    break;

                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    cmboVolumeProfileLineRenderType.SelectedIndex = 3;
                    break;

                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    cmboVolumeProfileLineRenderType.SelectedIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Maps the selected index back to a dash style; no selection or an unknown index gives
        /// Solid.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle GetSelectedVolumeProfileLineRenderType(CustomImagesComboBox cmboVolumeProfileLineRenderType)
        {
            switch (cmboVolumeProfileLineRenderType.SelectedIndex)
            {
                case 0:
                    return System.Drawing.Drawing2D.DashStyle.Solid;
                case 1:
                    return System.Drawing.Drawing2D.DashStyle.Dash;
                case 2:
                    return System.Drawing.Drawing2D.DashStyle.Dot;
                case 3:
                    return System.Drawing.Drawing2D.DashStyle.DashDot;
                case 4:
                    return System.Drawing.Drawing2D.DashStyle.DashDotDot;
                default:
                    return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }               

        /// <summary>
        /// Reads the formula's horizontal lines from its package: settings series that are not
        /// included in the formula base. Each line takes its value from the series' first data
        /// point and its color from FormulaUpColor, and it is filled only when the series has fill
        /// data, using that series' fill region. Unfilled lines use the above region. The lines are
        /// sorted by their class's own ordering and reversed before being shown.
        /// </summary>
        private void CreateHorizontlLinesTab()
        {
            #region Hlines

            List<cls_IndicatorsHorizantelLines> _hLines;
            List<FormulaData> datum = new List<FormulaData>();

            foreach (FormulaData data in _FormulaArea.Packages[_SelectedFormulaIndex])
            {
                if (!data.IsIncludedInFormulaBase && data.FormulaType == FormulaType.Settings)
                    datum.Add(data);
            }

            _hLines = new List<cls_IndicatorsHorizantelLines>();
            for (int i = 0; i < datum.Count; i++)
            {
                double d = datum[i].Data[0];
                Color c = datum[i].FormulaUpColor;
                bool b = false;
                ConstFormulaFillRegion reg = ConstFormulaFillRegion._ABOVE;

                if (!object.Equals(datum[i].FillData, null))
                {
                    b = true;
                    reg = datum[i].FillRegion;
                }
                cls_IndicatorsHorizantelLines l = new cls_IndicatorsHorizantelLines(d, b, reg, c);
                _hLines.Add(l);
            }
            _hLines.Sort();
            _hLines.Reverse();
            FillLines(_hLines);
            #endregion
        }

        /// <summary>
        /// Replaces the panel's line controls with one per given line and then orders them by
        /// value.
        /// </summary>
        private void FillLines(List<cls_IndicatorsHorizantelLines> hLines)
        {
            m_pnl_HLines_Items.Controls.Clear();
            foreach (cls_IndicatorsHorizantelLines ind in hLines)
            {
                AddHlineToPanel(ind);
            }
            UpdateControlsLocations();
        }

        /// <summary>
        /// Adds one line control 7 pixels below the panel's current last control, or at y 7 when
        /// the panel is empty; UpdateControlsLocations later reorders all of them by value. It
        /// wires the control's remove, value and property events.
        /// </summary>
        private void AddHlineToPanel(cls_IndicatorsHorizantelLines ind)
        {
            int loc = 7;
            if (m_pnl_HLines_Items.Controls.Count > 0)
            {
                loc += m_pnl_HLines_Items.Controls[m_pnl_HLines_Items.Controls.Count - 1].Bottom;
            }
            FormulaHLineEditControl ctl = new FormulaHLineEditControl(ind, _NormalFont);
            ctl.Location = new Point(50, loc);
            // A line whose value box shows the text "Fibonacci Retracement" disables the add row.
            if (ctl.txtLineValue.InnerTextBox.Text == "Fibonacci Retracement")
                m_edit.EnableAll = false;
            ctl.RemoveLineRequisted += new EventHandler(RemoveLineRequisted);
            ctl.ValueChanged += edit_ValueChanged;
            ctl.LinePropertiesChanged += new EventHandler(edit_LinePropertiesChanged);
            m_pnl_HLines_Items.Controls.Add(ctl);
        }

        /// <summary>
        /// Any property change of a line rebinds the formula; BindFormula rebuilds all lines from
        /// the panel.
        /// </summary>
        private void edit_LinePropertiesChanged(object sender, EventArgs e)
        {
            this.BindFormula(null);
        }

        /// <summary>
        /// Removes a line's control, relays out the rest and enables the add row again when the
        /// level in it no longer matches a remaining line, then rebinds.
        /// </summary>
        private void RemoveLineRequisted(object sender, EventArgs e)
        {
            m_pnl_HLines_Items.Controls.Remove((Control)sender);
            UpdateControlsLocations();
            if (!CheckIfLineExisted())
                m_edit.EnableAll = true;
            edit_LinePropertiesChanged(null, null);
        }

        private void edit_ValueChanged(object sender, double oldvalue, double newvalue)
        {
            foreach (FormulaHLineEditControl ct in m_pnl_HLines_Items.Controls)
            {
                if (newvalue == ct.Line.Value && sender != ct)
                {
                    ((FormulaHLineEditControl)sender).LineValue = oldvalue;
                    return;
                }
            }
            UpdateControlsLocations();
            edit_LinePropertiesChanged(null, null);
        }
        
        /// <summary>
        /// Stacks the line controls from the highest value down. A SortedList groups controls by
        /// LineValue in ascending order and is walked from its last key, so values 20, 80 and 50
        /// with 30-pixel controls land at y 7 (80), 47 (50) and 87 (20). The scroll position is
        /// reset first so the y values count from the panel's top. The finally block ends the
        /// update even after the early return for an empty panel.
        /// </summary>
        private void UpdateControlsLocations()
        {
            try
            {
                DrawingUtils.beginUpdate(m_pnl_HLines_Items);

                m_pnl_HLines_Items.VerticalScroll.Value = 0;
                if (m_pnl_HLines_Items.Controls.Count == 0)
                    return;

                int loc = 7;
                SortedList<double, List<Control>> dtc = new SortedList<double, List<Control>>();
                // Every control in this panel is cast to FormulaHLineEditControl, so only line
                // controls may be added to it.
                foreach (FormulaHLineEditControl ctrl in m_pnl_HLines_Items.Controls)
                {
                    List<Control> lt = null;

                    if (!dtc.ContainsKey(ctrl.LineValue))
                    {
                        lt = new List<Control>();
                        dtc.Add(ctrl.LineValue, lt);
                    }
                    else
                        lt = dtc[ctrl.LineValue];

                    lt.Add(ctrl);
                }

                // In Arabic the controls are aligned 50 pixels from the right edge, keeping 17
                // more pixels free for the scroll bar when there are more than four distinct
                // values.
                int addTo = dtc.Count > 4 ? 17 : 0;
                for (int i = dtc.Count - 1; i >= 0; i--)
                {
                    foreach (Control ctrl in dtc.Values[i])
                    {
                        ctrl.Location = new Point(50, loc);
                        if (GlobalFlags.IsArabic)
                            ctrl.Location = new Point(m_pnl_HLines_Items.Width - addTo - ctrl.Size.Width - 50, loc);
                        loc += ctrl.Height + 10;
                    }
                }
            }
            finally
            {
                DrawingUtils.endUpdate(m_pnl_HLines_Items);
            }
        }

        /// <summary>
        /// Adds the level entered in the add row as a new line unless its value is already listed;
        /// in that case CheckIfLineExisted has already focused and selected the entry. After
        /// adding, the add row is cleared and reset to 0, TextChange re-evaluates whether it may be
        /// used, and the list is reordered and rebound.
        /// </summary>
        private void AddLineRequisted(object sender, EventArgs e)
        {
            if (CheckIfLineExisted())
                return;//if line already existed

            AddHlineToPanel(m_edit.Line);
            m_edit.Clear();
            m_edit.txtLineValue.Focus();
            m_edit.LineValue = 0;
            TextChange(m_edit, e);
            UpdateControlsLocations();
            edit_LinePropertiesChanged(null, null);
        }

        /// <summary>
        /// Enables the add row only when its text is numeric, parses as a double and differs from
        /// every listed line. Example: with a line at 50, typing "50" keeps it disabled and "55"
        /// enables it. The row is disabled first, so every early return leaves it disabled.
        /// </summary>
        private void TextChange(object sender, EventArgs e)
        {
            m_edit.EnableAll = false;
            if (string.IsNullOrEmpty(m_edit.txtLineValue.InnerTextBox.Text) || !ConversionUtils.IsNumeric(m_edit.txtLineValue.InnerTextBox.Text))
                return;

            double lineValue;
            if (!double.TryParse(m_edit.txtLineValue.InnerTextBox.Text, out lineValue))
                return;

            foreach (FormulaHLineEditControl ctl in m_pnl_HLines_Items.Controls)
            {
                if (lineValue.Equals(ctl.Line.Value))
                    return;
            }
            m_edit.EnableAll = true;
        }

        /// <summary>
        /// Compares the add row's line value, not its text, with each listed line; on a match it
        /// focuses and selects the entry and returns true.
        /// </summary>
        private bool CheckIfLineExisted()
        {
            double newValue = m_edit.Line.Value;

            foreach (FormulaHLineEditControl ctl in m_pnl_HLines_Items.Controls)
            {
                if (newValue.Equals(ctl.Line.Value))
                {
                    m_edit.txtLineValue.Focus();
                    m_edit.txtLineValue.SelectAll();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True once CreateFormulaEditorTab has found a formula name starting with "@"; the name is
        /// stored before the lookup, so the flag is also true when no such formula is found.
        /// </summary>
        private bool IsUserIndicator
        {
            get { return !string.IsNullOrEmpty(_userIndicatorName); }
        }

        private MetaScriptingTextBox m_Txt_EquationEditor;
        private CustomButton m_Btn_ViewInBuilder;
        /// <summary>
        /// Keyword and parameter lists for code highlighting; they stay empty unless
        /// CreateFormulaEditorTab parses a user indicator.
        /// </summary>
        private string[] _keyWordsArr = new string[0];
        private string[] _mathFunctionsArr = new string[0];
        private string _userIndicatorName = string.Empty;

        private bool CreateFormulaEditorTab()
        {
            string fullName = _FormulaArea.Formulas[_SelectedFormulaIndex].Name;
            if (fullName.IndexOf("_CTRL") != -1)
                fullName = fullName.Substring(0, fullName.IndexOf("_CTRL"));
            // the formula is from ZenraNix
            if (!fullName.StartsWith("@"))
                return false;

            _userIndicatorName = fullName.Trim('@');
            ZenraNixFormula userIndicator = _Chart.TickerChartControl_Data.DataSourceManager.GetZenraNixFormula(_userIndicatorName);
            if (userIndicator == null)
                return false;
            string userIndicatorCode = userIndicator.MetaCode;
            SyntaxManager synManager = new SyntaxManager();
            synManager.ParseZenraNixCode(userIndicatorCode);
            TickerChartInd.FormulaCreator.ParserResult compilationResult = synManager.Result;

            _mathFunctionsArr = compilationResult.Parameters.GetParamList();
            _keyWordsArr = compilationResult.Equations.ToStringArray();

            m_Txt_EquationEditor.Text = userIndicatorCode;

            return true;
        }

        /// <summary>
        /// Restyles the whole text on every change, highlighting the predefined functions and data
        /// arrays together with the equations and parameters of the parsed indicator.
        /// </summary>
        private void TxtEquationEditorOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            m_Txt_EquationEditor.ApplyStyling();
            string[] allFunctions = PredefinedManager.AllFunctions();
            string[] commonDataArrays = PredefinedManager.CommonDataArrays();
            m_Txt_EquationEditor.ApplyCodeElementsStyle(allFunctions, _keyWordsArr, _mathFunctionsArr, commonDataArrays);
        }

        /// <summary>
        /// Hides the dialog, opens the builder for the user indicator, then closes the dialog
        /// without setting a DialogResult.
        /// </summary>
        private void BtnViewEquationInBuilderOnClick(object sender, EventArgs eventArgs)
        {
            Hide();
            _Chart.ShowIndicatorBuilder(_userIndicatorName);
            Close();
        }

        /// <summary>
        /// Reapplies the edited formula to the chart. It checks the changed parameter for a
        /// horizontal-shift change, removes the area's horizontal lines for this formula and adds
        /// them back from the panel's controls, in panel order, with their fill regions around a
        /// formula bind. Profile, Volume and "#"-prefixed formulas then rebind the whole chart's
        /// data, and others bind the formula again. Callers pass a parameter name from the
        /// parameter controls and null from the line and company handlers.
        /// </summary>
        public void BindFormula(string changedFormulaParameterName = null)
        {
            if (changedFormulaParameterName != null && _FormulaArea.Formulas[_SelectedFormulaIndex].IsHorizontalShiftParamChanged(changedFormulaParameterName))
                _Chart.TickerChartControl_Data.UpdateMinimumFutureBars();

            TickerChartChartControl_Indicators.RemoveAllHLines(_Chart, _FormulaArea.AreaID, _SelectedFormulaIndex);
            // The line strings are collected from the panel before the bind, since the removal
            // above has cleared the lines on the chart.
            List<string> hlines = new List<string>();
            for (int i = 0; i < m_pnl_HLines_Items.Controls.Count; i++)
            {
                FormulaHLineEditControl edit = (FormulaHLineEditControl)m_pnl_HLines_Items.Controls[i];
                hlines.Add(edit.Line.ToString());
            }
            _FormulaArea.BindFormula(_SelectedFormulaIndex, true);


            TickerChartChartControl_Indicators.AddFormulaData_HLines_FillRGN(_Chart, _FormulaArea.AreaID, _SelectedFormulaIndex, hlines, false);

            string name = _FormulaArea.Formulas[_SelectedFormulaIndex].Name;
            if (string.Equals(name, "Profile", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(name, "Volume", StringComparison.CurrentCultureIgnoreCase) ||
                name.StartsWith("#", StringComparison.CurrentCultureIgnoreCase))
            {
                _Chart.ChartWinControl1.BindData();
            }
            else
                _FormulaArea.BindFormula(_SelectedFormulaIndex, true);

            _Chart.ChartNeedRedraw();
        }

        /// <summary>
        /// Asks for confirmation and continues only on Yes. Restoring uses the formula's FullName,
        /// whereas most other code here reads Name, and the dialog closes with OK after the
        /// restore.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 0), "",
                FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_1", 1)), this, false) != DialogResult.Yes)
                return;

            string formulaName = _FormulaArea.Formulas[_SelectedFormulaIndex].FullName;

            TickerChartChartControl_Indicators.RestoreIndicatorToDefaultSettings(_Chart, _FormulaArea, _SelectedFormulaIndex, formulaName);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Edits are already live, so OK only validates and optionally saves defaults. A Target
        /// Prices formula with an empty pos parameter shows an error and keeps the dialog open.
        /// When the second apply item is selected, the current settings are written as the
        /// formula's defaults first.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormulaBase formula = _FormulaArea.Formulas[_SelectedFormulaIndex];
            if (formula.Name.Equals("Target Prices") && string.IsNullOrEmpty(formula.GetParam("pos")))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_General_Message_42", 0), "", FormTextLocalizer.ArabizingFormText("From_Chart_Properties_Window_Page_Color_Message_2", 13)), this, false);
                return;
            }
            if (cmb_ApplySettings.SelectedIndex == 1)
                CreateDefault();
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Create Default Method.
        /// </summary>
        private void CreateDefault()
        {
            // Collects the formula's current settings into a defaults object and serializes it to
            // the file path derived from the formula's FullName, creating its folder if needed.
            // Parameters are stored only when the formula's IncludeParamsWithDefaults is set.
            // Lines are stored as strings in panel order, and series use the same filter as the
            // color list, with colors as ARGB integers and enums as integers.
            clsFormulaDefaultSettings formulaDefault = new clsFormulaDefaultSettings();

            if (_FormulaArea.Formulas[_SelectedFormulaIndex].IncludeParamsWithDefaults)
            {
                for (int i = 0; i < _FormulaArea.Formulas[_SelectedFormulaIndex].Params.Count; i++)
                {
                    FormulaParam param = _FormulaArea.Formulas[_SelectedFormulaIndex].Params[i];
                    clsFormulaDefaultSettings.ParamInfo paramInfo = new clsFormulaDefaultSettings.ParamInfo();
                    paramInfo.Name = param.Name;
                    paramInfo.Value = param.Value;
                    formulaDefault.Params.Add(paramInfo);
                }
            }

            for (int i = 0; i < m_pnl_HLines_Items.Controls.Count; i++)
            {
                FormulaHLineEditControl edit = (FormulaHLineEditControl)m_pnl_HLines_Items.Controls[i];
                formulaDefault.HLineInfos.Add(edit.Line.ToString());
            }
            for (int i = 0; i < _FormulaArea.Packages[_SelectedFormulaIndex].Count; i++)
            {
                FormulaData data = _FormulaArea.Packages[_SelectedFormulaIndex][i];
                if (data.IsVisible == false)
                    continue;
                if (!(data.IsIncludedInFormulaBase || data.FormulaType != FormulaType.Settings))
                    continue;
                if (data.RenderType == FormulaRenderType.Profile)
                    continue;

                clsFormulaDefaultSettings.SeriesInfo seriesInfo = new clsFormulaDefaultSettings.SeriesInfo();
                seriesInfo.IsLineSameColor = data.SameColor;
                seriesInfo.LineUpColor = data.FormulaUpColor.ToArgb();
                seriesInfo.LineDownColor = data.FormulaDownColor.ToArgb();
                seriesInfo.LineWidth = data.LineWidth;
                seriesInfo.LineDashStyle = (int)data.DashStyle;
                seriesInfo.LineRenderType = (int)data.RenderType;
                seriesInfo.BarStickType = (int)data.StickType;
                seriesInfo.LineDot = (int)data.Dot;
                // The index is the series' place in the full package, so skipped series leave
                // gaps, for example indexes 0 and 2 when series 1 is a horizontal line.
                seriesInfo.SeriesIndex = i;
                seriesInfo.SeriesName = data.Name;
                seriesInfo.ConditionFormats = data.ConditionFormats;

                seriesInfo.VolumeProfile_UpVolumeColor = data.VolumeProfile_UpVolumeColor.ToArgb();
                seriesInfo.VolumeProfile_DownVolumeColor = data.VolumeProfile_DownVolumeColor.ToArgb();
                seriesInfo.VolumeProfile_ValueAreaUpColor = data.VolumeProfile_ValueAreaUpColor.ToArgb();
                seriesInfo.VolumeProfile_ValueAreaDownColor = data.VolumeProfile_ValueAreaDownColor.ToArgb();
                seriesInfo.VolumeProfile_HistogramBoxColor = data.VolumeProfile_HistogramBoxColor.ToArgb();
                seriesInfo.VolumeProfile_WidthPercentageOfTheBox = data.VolumeProfile_WidthPercentageOfTheBox;
                seriesInfo.VolumeProfile_Placement = (int)data.VolumeProfile_Placement;
                seriesInfo.VolumeProfile_ShowVolumeProfileBars = data.VolumeProfile_ShowVolumeProfileBars;
                seriesInfo.VolumeProfile_VolumeProfileLine_Show = data.VolumeProfile_VolumeProfileLine_Show;
                seriesInfo.VolumeProfile_VolumeProfileLine_Width = data.VolumeProfile_VolumeProfileLine_Width;
                seriesInfo.VolumeProfile_VolumeProfileLine_DashStyle = (int)data.VolumeProfile_VolumeProfileLine_DashStyle;
                seriesInfo.VolumeProfile_VolumeProfileLine_Color = data.VolumeProfile_VolumeProfileLine_Color.ToArgb();

                formulaDefault.SeriesInfos.Add(seriesInfo);
            }
            string path = TickerChartChartControl_Indicators.GetDefaultSettingsFileFullPath(_FormulaArea.Formulas[_SelectedFormulaIndex].FullName);
            FileInfo fi = new FileInfo(path);
            if (!Directory.Exists(fi.DirectoryName))
                Directory.CreateDirectory(fi.DirectoryName);
            clsFormulaDefaultSettings.Serialize(path, formulaDefault);
        }

        /// <summary>
        /// Escape closes the dialog without setting a DialogResult; edits already made stay
        /// applied.
        /// </summary>
        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Returns the range, step and decimal places used by the numeric and slider row. The
        /// defaults are the parameter's own MinValue and MaxValue with step 1 and no decimals. A
        /// formula named MassIndex, ignoring case, uses 0.1 to 10 in 0.1 steps with one decimal for
        /// all its parameters. AccelerationFactor and Maximum of the five listed formulas use 0.05
        /// to 10 in 0.05 steps with two decimals. The comparison uses the formula's Name.
        /// </summary>
        private void GetIndicatorParamValues(FormulaParam param, out decimal maxValue, out decimal minValue, out decimal step, out int decimalPlaces)
        {
            string currentIndicatorFullName = _FormulaArea.Formulas[_SelectedFormulaIndex].Name;

            maxValue = Common.ConversionUtils.ToDecimal(param.MaxValue);
            minValue = Common.ConversionUtils.ToDecimal(param.MinValue);
            step = 1;
            decimalPlaces = 0;

            if (string.Equals(currentIndicatorFullName, "MassIndex", StringComparison.CurrentCultureIgnoreCase))
            {
                maxValue = 10;
                minValue = 0.1m;
                step = 0.1m;
                decimalPlaces = 1;
                return;
            }
            if (string.Equals(param.Name, "AccelerationFactor", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(param.Name, "Maximum", StringComparison.CurrentCultureIgnoreCase))
            {
                string formulaFullName = currentIndicatorFullName.ToLower();
                if (formulaFullName == "parabolictimeandprice"
                    || formulaFullName == "parabtimepricesar"
                    || formulaFullName == "gartleysar"
                    || formulaFullName == "gartleysell"
                    || formulaFullName == "sarbuysetupindicator")
                {
                    maxValue = 10;
                    minValue = 0.05m;
                    step = 0.05m;
                    decimalPlaces = 2;
                }
            }
        }

        #region Paint me

        /// <summary>
        /// Painting is handed to DrawingUtils.paintMe with this form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Paints the standard background, a line under the tab control at y 360, a line at the add
        /// row's y (235) as wide as the Horizontal Lines tab, and a one-pixel border round the
        /// form, all in the theme's border color. Exceptions are logged instead of rethrown, so a
        /// painting error does not break the dialog.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                int pos = m_pnl_Tabs.Location.Y + m_pnl_Tabs.Height;

                using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Border_Color, 1f))
                {
                    e.Graphics.DrawLine(p, new Point(0, pos), new Point(this.Width, pos));

                    e.Graphics.DrawLine(p, new Point(0, m_edit.Location.Y), new Point(m_tab_HorizentalLines.Width, m_edit.Location.Y));

                    e.Graphics.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion

        /// <summary>
        /// Container created by InitializeComponent; Dispose releases it when the form is disposed.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the components container when disposing and then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only creates the components container; InitDesign builds all visible controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
