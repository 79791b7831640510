/*
 * Builds a WinForms panel that edits a clsColumnsSummaryProperties object. It has settings for the
 * whole summary: row count 1 to 5, row height, default back color and two check boxes. Each pair
 * of summary row and listed column gets its own aggregation function and a cell formatting mode,
 * with colors or a conditional format. The constructor wraps the properties' SummaryCells in a
 * CellSettingsLookup keyed by row index and column name, then fills the combos and list, sets
 * texts and mirrors the layout for Arabic. Picking a column or a row loads that cell's stored
 * settings into the editors, and each editor's handler writes back into the same object through
 * CurrentCellSettings. Row count and default back color reach the properties at once; the rest is
 * written when GetProperties runs, which also flattens the lookup back into SummaryCells.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ColumnsSummary;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using TickerChartLive_Properties;
using ObtaRia;
using CustomButton = FenvoVo.CustomControls.CustomButton;

#endregion

namespace TickerChartLive.Views.Controls.ColumnsSummary
{
    public class ColumnsSummaryPropertiesControl : UserControl
    {
        /// <summary>
        /// The properties object being edited. The same instance is kept and written to by
        /// OnRowsCountSelectionChanged, OnBackColorChanged and GetProperties, so the caller sees
        /// those changes on its own object.
        /// </summary>
        private clsColumnsSummaryProperties summaryProperties;
        /// <summary>
        /// Columns offered for editing: first the constructor's availableColumns, later replaced by
        /// SetProperties. Both the list box fill and IsNumeric search this array.
        /// </summary>
        private AvailableColumnInfo[] columns;
        /// <summary>
        /// One ColumnsSummaryCellSettings per pair of row index and column name. The editors change
        /// these objects in place, and GetProperties hands them back as the new SummaryCells list.
        /// </summary>
        private CellSettingsLookup cellsSettings;
        private CustomLabel lblDefaultCellBackColor;
        private CustomColorPicker clrDefaultCellBackColor;
        private CustomLabel lblRowsCount;
        private CustomComboBox cmbRowsCount;
        private CustomLabel lblRowHeight;
        private CustomNumericUpDown nudRowHeight;
        private CustomCheckBox chkShowAggregationFuctionName;
        private CustomCheckBox chkShowSummaryOnceManyRowsSelected;
        private CustomLabel lblProperties;
        private CustomHorizentalSeparator separatorOne;
        private CustomLabel lblRowNumbers;
        private CustomComboBox cmbRowNumbers;
        private CustomListBox lbxAllColumns;
        private CustomVerticalSeparator separatorTwo;
        private CustomLabel lblCurrentColumnName;
        private CustomLabel lblAggregationFunction;
        private CustomComboBox cmbAggregationFunctions;
        private CustomLabel lblCellFormatting;
        private CustomComboBox cmbCellFormatting;
        private CustomLabel lblUpForeColor;
        private CustomColorPicker clrUpForeColor;
        private CustomLabel lblDownForeColor;
        private CustomColorPicker clrDownForeColor;
        private CustomLabel lblCellBackColor1;
        private CustomColorPicker clrCellBackColor1;
        private CustomLabel lblCellBackColor2;
        private CustomColorPicker clrCellBackColor2;
        private CustomLabel lblAvailableFormatting;
        private CustomComboBox cmbAvailableFormatting;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnAddCustomCellFormatting;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnEditCustomCellFormatting;
        /// <summary>
        /// Display names for rows 0 to 4, built once on the first FillComboRowNumbers call and
        /// reused on every refill after a row count change.
        /// </summary>
        private Dictionary<int, string> rowNumberNames;
        private IContainer components;

        /// <summary>
        /// Selects the list item whose name matches the given column key; an unknown key leaves the
        /// current selection as it is.
        /// </summary>
        public string CurrentColumn
        {
            set
            {
                if (lbxAllColumns.Items.ContainsName(value))
                {
                    lbxAllColumns.SelectedItem = lbxAllColumns.Items[value];
                }
            }
        }

        /// <summary>
        /// Sets the row combo's position directly. Positions map one to one onto row indices
        /// because FillComboRowNumbers adds row i at position i.
        /// </summary>
        public int CurrentRow
        {
            set
            {
                cmbRowNumbers.SelectedIndex = value;
            }
        }

        /// <summary>
        /// The order of steps matters. summaryProperties must be assigned before
        /// UpdateColumnsSummaryCellsSettings and SetControlProperties, because both read RowsCount
        /// and SummaryCells through it. UpdateLayout comes last so it mirrors every control after
        /// all of them are positioned.
        /// </summary>
        public ColumnsSummaryPropertiesControl(
            clsColumnsSummaryProperties properties,
            AvailableColumnInfo[] availableColumns)
        {
            AllocHelper.CreateAllocCounter();
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            // Together these three styles make the control paint itself in one double-buffered
            // pass inside WM_PAINT, which cuts down on flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            summaryProperties = properties;
            columns = availableColumns;
            // Builds the lookup straight from the stored list. The next call then adds an empty
            // settings object for each row and column pair that is still missing.
            cellsSettings = new CellSettingsLookup(summaryProperties.SummaryCells);
            UpdateColumnsSummaryCellsSettings();
            SetControlProperties();
            SetControlText();
            UpdateLayout();
        }

        /// <summary>
        /// Creates every child control, wires its change handler, places it at fixed left-to-right
        /// coordinates and adds it to Controls. Handlers are attached before initial values such as
        /// colors and selected indices are assigned. This is why the handlers guard against a
        /// missing summaryProperties or a missing list selection.
        /// </summary>
        private void InitDesigner()
        {
            lblRowsCount = new CustomLabel();
            // 
            // cmbRowsCount
            // 
            cmbRowsCount = new CustomComboBox(ObtaRia.Main.CurrentTheme.SmallAlwaysEnglishFont.Font);
            cmbRowsCount.ComboBox_SelectedIndexChanged += OnRowsCountSelectionChanged;
            lblRowHeight = new CustomLabel();
            nudRowHeight = new CustomNumericUpDown();
            chkShowAggregationFuctionName = new CustomCheckBox();
            chkShowSummaryOnceManyRowsSelected = new CustomCheckBox();
            lblProperties = new CustomLabel();
            separatorOne = new CustomHorizentalSeparator();
            lblRowNumbers = new CustomLabel();
            // 
            // cmbRowNumbers
            // 
            cmbRowNumbers = new CustomComboBox(null);
            cmbRowNumbers.ComboBox_SelectedIndexChanged += OnRowNumberSelectionChanged;
            // 
            // lbxAllColumns
            // 
            lbxAllColumns = new CustomListBox();
            // 
            // separatorTwo
            // 
            separatorTwo = new CustomVerticalSeparator();
            lblCurrentColumnName = new CustomLabel();
            lblAggregationFunction = new CustomLabel();
            // 
            // cmbAggregationFunctions
            // 
            cmbAggregationFunctions = new CustomComboBox(null);
            cmbAggregationFunctions.ComboBox_SelectedIndexChanged += OnAggregationFunctionsSelectionChanged;
            lblCellFormatting = new CustomLabel();
            // 
            // cmbCellFormatting
            // 
            cmbCellFormatting = new CustomComboBox(null);
            cmbCellFormatting.ComboBox_SelectedIndexChanged += OnFormattingTypesSelectionChanged;
            lblDefaultCellBackColor = new CustomLabel();
            // 
            // clrDefaultCellBackColor
            // 
            clrDefaultCellBackColor = new CustomColorPicker();
            clrDefaultCellBackColor.ColorChanged += OnBackColorChanged;
            lblUpForeColor = new CustomLabel();
            // 
            // clrUpForeColor
            // 
            clrUpForeColor = new CustomColorPicker();
            clrUpForeColor.ColorChanged += OnUpForeColorChanged;
            lblDownForeColor = new CustomLabel();
            // 
            // clrDownForeColor
            // 
            clrDownForeColor = new CustomColorPicker();
            clrDownForeColor.ColorChanged += OnDownForeColorChanged;
            lblCellBackColor1 = new CustomLabel();
            // 
            // clrCellBackColor1
            // 
            clrCellBackColor1 = new CustomColorPicker();
            clrCellBackColor1.ColorChanged += OnCellBackColor1_ColorChanged;
            lblCellBackColor2 = new CustomLabel();
            // 
            // clrCellBackColor2
            // 
            clrCellBackColor2 = new CustomColorPicker();
            clrCellBackColor2.ColorChanged += OnCellBackColor2_ColorChanged;
            lblAvailableFormatting = new CustomLabel();
            // 
            // cmbAvailableFormatting
            // 
            cmbAvailableFormatting = new CustomComboBox(null);
            cmbAvailableFormatting.ComboBox_SelectedIndexChanged += OnAvailableFormattingSelectionChanged;
            btnAddCustomCellFormatting = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnAddCustomCellFormatting.Click += OnBtnAddCustomCellFormatting_Click;
            btnEditCustomCellFormatting = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnEditCustomCellFormatting.Click += OnBtnEditCustomCellFormatting_Click;
            SuspendLayout();
            // 
            // lblDefaultCellBackColor
            // 
            lblDefaultCellBackColor.BackColor = Color.Transparent;
            // Coordinates here assume left-to-right text. For Arabic, UpdateLayout later reflects
            // each X across the control's width.
            lblDefaultCellBackColor.Location = new Point(16, 25);
            lblDefaultCellBackColor.Size = new Size(80, 18);
            lblDefaultCellBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblDefaultCellBackColor.NonResizableFont = true;
            // 
            // clrDefaultCellBackColor
            // 
            clrDefaultCellBackColor.Color = Color.White;
            clrDefaultCellBackColor.Image = null;
            clrDefaultCellBackColor.Location = new Point(131, 20);
            clrDefaultCellBackColor.MouseOverImage = null;
            clrDefaultCellBackColor.Size = new Size(80, 22);
            clrDefaultCellBackColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // lblRowsCount
            // 
            lblRowsCount.BackColor = Color.Transparent;
            lblRowsCount.Location = new Point(16, 65);
            lblRowsCount.Size = new Size(95, 18);
            lblRowsCount.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblRowsCount.NonResizableFont = true;
            // 
            // cmbRowsCount
            // 
            cmbRowsCount.BackColor = Color.Transparent;
            cmbRowsCount.Location = new Point(131, 60);
            cmbRowsCount.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            cmbRowsCount.Size = new Size(80, 23);
            cmbRowsCount.NonResizableFont = true;
            // 
            // lblRowHeight
            // 
            lblRowHeight.BackColor = Color.Transparent;
            lblRowHeight.Location = new Point(240, 65);
            lblRowHeight.Size = new Size(80, 18);
            lblRowHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblRowHeight.NonResizableFont = true;
            // 
            // nudRowHeight
            // 
            nudRowHeight.BackColor = Color.Transparent;
            nudRowHeight.Location = new Point(340, 60);
            // These decimals are built from the int array layout of low, mid and high words plus
            // flags, so the spinner allows 1 to 100 and starts at 1.
            nudRowHeight.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            nudRowHeight.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            nudRowHeight.NumValue = new decimal(new int[] { 1, 0, 0, 0 });
            nudRowHeight.Size = new Size(80, 23);
            nudRowHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // chkShowAggregationFuctionName
            // 
            chkShowAggregationFuctionName.BackColor = Color.Transparent;
            chkShowAggregationFuctionName.Location = new Point(16, 100);
            chkShowAggregationFuctionName.Size = new Size(300, 22);
            chkShowAggregationFuctionName.UseVisualStyleBackColor = false;
            chkShowAggregationFuctionName.NonResizableFont = true;
            chkShowAggregationFuctionName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // chkShowSummaryOnceManyRowsSelected
            // 
            chkShowSummaryOnceManyRowsSelected.BackColor = Color.Transparent;
            chkShowSummaryOnceManyRowsSelected.Location = new Point(16, 140);
            chkShowSummaryOnceManyRowsSelected.Size = new Size(370, 22);
            chkShowSummaryOnceManyRowsSelected.UseVisualStyleBackColor = false;
            chkShowSummaryOnceManyRowsSelected.NonResizableFont = true;
            // Starts checked, but LoadProperties overwrites it from the stored properties once
            // SetProperties runs.
            chkShowSummaryOnceManyRowsSelected.Checked = true;
            chkShowSummaryOnceManyRowsSelected.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // lblProperties
            // 
            lblProperties.BackColor = Color.Transparent;
            lblProperties.Location = new Point(16, 185);
            lblProperties.Size = new Size(120, 18);
            lblProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblProperties.NonResizableFont = true;
            // 
            // separatorOne
            // 
            separatorOne.Location = new Point(120, 195);
            separatorOne.Size = new Size(370, 2);
            separatorOne.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // lblRowNumbers
            // 
            lblRowNumbers.BackColor = Color.Transparent;
            lblRowNumbers.Location = new Point(16, 215);
            lblRowNumbers.Size = new Size(95, 18);
            lblRowNumbers.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblRowNumbers.NonResizableFont = true;
            // 
            // cmbRowNumbers
            // 
            cmbRowNumbers.BackColor = Color.Transparent;
            // Below the row selector sits the column list. Together they pick the single summary
            // cell whose settings the editors on the right show.
            cmbRowNumbers.Location = new Point(16, 244);
            cmbRowNumbers.Size = new Size(175, 24);
            cmbRowNumbers.NonResizableFont = true;
            // 
            // lbxAllColumns
            // 
            lbxAllColumns.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            lbxAllColumns.BorderStyle = BorderStyle.None;
            lbxAllColumns.ForeColor = SystemColors.WindowText;
            lbxAllColumns.ItemWidth = 0;
            lbxAllColumns.Location = new Point(18, 273);
            lbxAllColumns.MultiSelect = false;
            lbxAllColumns.Padding = new Padding(4);
            lbxAllColumns.SelectedIndex = -1;
            lbxAllColumns.SelectedItem = null;
            lbxAllColumns.ShowTick = false;
            lbxAllColumns.ShowVerticalScroll = true;
            lbxAllColumns.Size = new Size(174, 243);
            lbxAllColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lbxAllColumns.TickDisplayMode = TickDisplayMode.BottomRightCorner;
            lbxAllColumns.TickImage = null;
            lbxAllColumns.NonResizableFont = true;
            lbxAllColumns.ItemSelected += OnAvailableColumnsItemSelected;
            // 
            // separatorTwo
            // 
            separatorTwo.Location = new Point(209, 273);
            separatorTwo.Size = new Size(2, 243);
            separatorTwo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // lblCurrentColumnName
            // 
            lblCurrentColumnName.BackColor = Color.Transparent;
            lblCurrentColumnName.Location = new Point(225, 248);
            lblCurrentColumnName.Size = new Size(269, 18);
            lblCurrentColumnName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblCurrentColumnName.NonResizableFont = true;
            // 
            // lblAggregationFunction
            // 
            lblAggregationFunction.BackColor = Color.Transparent;
            lblAggregationFunction.Location = new Point(225, 300);
            lblAggregationFunction.Size = new Size(80, 18);
            lblAggregationFunction.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblAggregationFunction.NonResizableFont = true;
            // 
            // cmbAggregationFunctions
            // 
            cmbAggregationFunctions.BackColor = Color.Transparent;
            cmbAggregationFunctions.Location = new Point(345, 295);
            cmbAggregationFunctions.SelectedIndex = -1;
            cmbAggregationFunctions.SelectedItem = null;
            cmbAggregationFunctions.Size = new Size(155, 24);
            cmbAggregationFunctions.NonResizableFont = true;
            // 
            // lblCellFormatting
            // 
            lblCellFormatting.BackColor = Color.Transparent;
            lblCellFormatting.Location = new Point(225, 340);
            lblCellFormatting.Size = new Size(80, 18);
            lblCellFormatting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblCellFormatting.NonResizableFont = true;
            // 
            // cmbCellFormatting
            // 
            cmbCellFormatting.BackColor = Color.Transparent;
            cmbCellFormatting.Location = new Point(345, 335);
            cmbCellFormatting.SelectedIndex = -1;
            cmbCellFormatting.SelectedItem = null;
            cmbCellFormatting.Size = new Size(155, 24);
            cmbCellFormatting.NonResizableFont = true;
            // 
            // lblUpForeColor
            // 
            lblUpForeColor.BackColor = Color.Transparent;
            // Three editor groups share the rows at Y 380 and Y 420: up and down fore colors, back
            // colors 1 and 2, and the conditional format picker with its buttons.
            // UpdateSummaryCellFormattingCell shows at most one group at a time, so the overlap is
            // never visible.
            lblUpForeColor.Location = new Point(225, 380);
            lblUpForeColor.Size = new Size(130, 18);
            lblUpForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblUpForeColor.NonResizableFont = true;
            lblUpForeColor.Visible = false;
            // 
            // clrUpForeColor
            // 
            clrUpForeColor.Color = Color.White;
            clrUpForeColor.Image = null;
            clrUpForeColor.Location = new Point(420, 380);
            clrUpForeColor.MouseOverImage = null;
            clrUpForeColor.Size = new Size(80, 22);
            clrUpForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            clrUpForeColor.Visible = false;
            // 
            // lblDownForeColor
            // 
            lblDownForeColor.BackColor = Color.Transparent;
            lblDownForeColor.Location = new Point(225, 420);
            lblDownForeColor.Size = new Size(130, 18);
            lblDownForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblDownForeColor.NonResizableFont = true;
            lblDownForeColor.Visible = false;
            // 
            // clrDownForeColor
            // 
            clrDownForeColor.Color = Color.White;
            clrDownForeColor.Image = null;
            clrDownForeColor.Location = new Point(420, 420);
            clrDownForeColor.MouseOverImage = null;
            clrDownForeColor.Size = new Size(80, 22);
            clrDownForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            clrDownForeColor.Visible = false;
            // 
            // lblCellBackColor1
            // 
            lblCellBackColor1.BackColor = Color.Transparent;
            lblCellBackColor1.Location = new Point(225, 380);
            lblCellBackColor1.Size = new Size(100, 18);
            lblCellBackColor1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblCellBackColor1.NonResizableFont = true;
            lblCellBackColor1.Visible = false;
            // 
            // clrCellBackColor1
            // 
            clrCellBackColor1.Color = Main.CurrentTheme.Grid_Index_BackColor;
            clrCellBackColor1.Image = null;
            clrCellBackColor1.Location = new Point(420, 380);
            clrCellBackColor1.MouseOverImage = null;
            clrCellBackColor1.Size = new Size(80, 22);
            clrCellBackColor1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            clrCellBackColor1.Visible = false;
            // 
            // lblCellBackColor2
            // 
            lblCellBackColor2.BackColor = Color.Transparent;
            lblCellBackColor2.Location = new Point(225, 420);
            lblCellBackColor2.Size = new Size(100, 18);
            lblCellBackColor2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblCellBackColor2.NonResizableFont = true;
            lblCellBackColor2.Visible = false;
            // 
            // clrCellBackColor2
            // 
            clrCellBackColor2.Color = Color.White;
            clrCellBackColor2.Image = null;
            clrCellBackColor2.Location = new Point(420, 420);
            clrCellBackColor2.MouseOverImage = null;
            clrCellBackColor2.Size = new Size(80, 22);
            clrCellBackColor2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            clrCellBackColor2.Visible = false;
            // 
            // lblAvailableFormatting
            // 
            lblAvailableFormatting.BackColor = Color.Transparent;
            lblAvailableFormatting.Location = new Point(225, 380);
            lblAvailableFormatting.Size = new Size(120, 18);
            lblAvailableFormatting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblAvailableFormatting.NonResizableFont = true;
            // 
            // cmbAvailableFormatting
            // 
            cmbAvailableFormatting.BackColor = Color.Transparent;
            cmbAvailableFormatting.Location = new Point(345, 375);
            cmbAvailableFormatting.SelectedIndex = -1;
            cmbAvailableFormatting.SelectedItem = null;
            cmbAvailableFormatting.Size = new Size(90, 24);
            cmbAvailableFormatting.NonResizableFont = true;
            // 
            // btnAddCustomCellFormatting
            // 
            btnAddCustomCellFormatting.Location = new Point(345, 420);
            btnAddCustomCellFormatting.Size = new Size(155, 21);
            btnAddCustomCellFormatting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btnAddCustomCellFormatting.NonResizableFont = true;
            btnAddCustomCellFormatting.Visible = false;
            // 
            // btnEditCustomCellFormatting
            // 
            btnEditCustomCellFormatting.Location = new Point(440, 377);
            btnEditCustomCellFormatting.Size = new Size(60, 21);
            btnEditCustomCellFormatting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btnEditCustomCellFormatting.NonResizableFont = true;
            btnEditCustomCellFormatting.Visible = false;
            // 
            // ColumnsSummaryPropertiesControl
            // 
            Controls.Add(lblDefaultCellBackColor);
            Controls.Add(clrDefaultCellBackColor);
            Controls.Add(lblRowsCount);
            Controls.Add(cmbRowsCount);
            Controls.Add(lblRowHeight);
            Controls.Add(nudRowHeight);
            Controls.Add(chkShowAggregationFuctionName);
            Controls.Add(chkShowSummaryOnceManyRowsSelected);
            Controls.Add(lblProperties);
            Controls.Add(separatorOne);
            Controls.Add(lblRowNumbers);
            Controls.Add(cmbRowNumbers);
            Controls.Add(lbxAllColumns);
            Controls.Add(separatorTwo);
            Controls.Add(lblCurrentColumnName);
            Controls.Add(lblAggregationFunction);
            Controls.Add(cmbAggregationFunctions);
            Controls.Add(lblCellFormatting);
            Controls.Add(cmbCellFormatting);
            Controls.Add(lblUpForeColor);
            Controls.Add(clrUpForeColor);
            Controls.Add(lblDownForeColor);
            Controls.Add(clrDownForeColor);
            Controls.Add(lblCellBackColor1);
            Controls.Add(clrCellBackColor1);
            Controls.Add(lblCellBackColor2);
            Controls.Add(clrCellBackColor2);
            Controls.Add(lblAvailableFormatting);
            Controls.Add(cmbAvailableFormatting);
            Controls.Add(btnAddCustomCellFormatting);
            Controls.Add(btnEditCustomCellFormatting);
            // Layout is held from SuspendLayout until here so the many Location and Size changes
            // above cause a single layout pass.
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The order is required. The row combo reads summaryProperties.RowsCount, and
        /// FillAggregationFunctions checks the list box for a selected column, so the list must be
        /// filled before it.
        /// </summary>
        private void SetControlProperties()
        {
            FillComboBoxRowsCount();
            FillComboRowNumbers();
            FillAllAvailableColumns();
            FillAggregationFunctions();
            FillCellFormattingTypes();
            FillAvailableFormatting();
        }

        private void SetControlText()
        {
            // Each text comes from the string table and passes through
            // TcTextTranslation.ArabizingFormText with an index. The same table entry serves
            // several controls, each with its own index.
            lblRowsCount.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 1);
            lblRowHeight.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(7100), 4);
            chkShowAggregationFuctionName.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 2);
            chkShowSummaryOnceManyRowsSelected.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 3);
            lblProperties.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(27152), 4);
            lblRowNumbers.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 20);
            lblAggregationFunction.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 5);
            lblCellFormatting.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 17);
            lblDefaultCellBackColor.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(30108), 39);
            lblUpForeColor.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 18);
            lblDownForeColor.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 19);
            lblCellBackColor1.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(47034), 24);
            lblCellBackColor2.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(47034), 25);
            btnAddCustomCellFormatting.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 21);
            lblAvailableFormatting.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 22);
            btnEditCustomCellFormatting.Text = TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 23);
        }

        /// <summary>
        /// Mirrors every direct child horizontally when the interface is Arabic and does nothing
        /// otherwise. The new X is Width minus the child's width minus its old X. For example, if
        /// the control were 520 wide, the default back color label (X 16, width 80) would move to X
        /// 424. Re-anchoring to Top and Right keeps each child at the same distance from the right
        /// edge when the control resizes. The method uses the current Width, so it gives the
        /// intended mirror only if the control already has its final width when it runs.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            IEnumerator enumerator = Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control objControl = (Control)enumerator.Current;
                    objControl.Location = new Point(Width - objControl.Size.Width - objControl.Location.X, objControl.Location.Y);
                    objControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
            }

            finally
            {
                // Enumerators from a ControlCollection may or may not be IDisposable. The
                // cast-and-check disposes one only when it is.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Refreshes the panel for a new set of visible columns. Any newly visible column first
        /// gets settings for every row. The list is then rebuilt with its first item selected
        /// without raising events, so that column's editors are loaded by the explicit
        /// UpdateCurrentColumnProperties call. Settings for columns no longer shown stay in the
        /// lookup.
        /// </summary>
        public void SetProperties(AvailableColumnInfo[] visibleColumns)
        {
            columns = visibleColumns;
            UpdateColumnsSummaryCellsSettings();
            FillAllAvailableColumns();
            if (lbxAllColumns.Items.Count > 0)
            {
                UpdateCurrentColumnProperties();
            }

            LoadProperties(summaryProperties);
        }

        /// <summary>
        /// Copies the global values from the properties into the editors. Row count maps to a combo
        /// position by subtracting one, because FillComboBoxRowsCount adds counts 1 to 5 in order.
        /// A stored count of 3 selects index 2; a count outside 1 to 5 gives an index outside the
        /// filled items.
        /// </summary>
        private void LoadProperties(clsColumnsSummaryProperties properties)
        {
            nudRowHeight.NumValue = properties.RowHeight;
            cmbRowsCount.SelectedIndex = properties.RowsCount - 1;
            chkShowAggregationFuctionName.Checked = properties.ShowAggregationFuctionName;
            chkShowSummaryOnceManyRowsSelected.Checked = properties.ShowSummaryOnceManyRowsSelected;
            clrDefaultCellBackColor.Color = properties.BackColor;
        }

        /// <summary>
        /// Writes the editors back into summaryProperties. Before the cell list is rebuilt,
        /// UpdateColumnsSummaryCellsSettings makes sure every row and column pair for the current
        /// row count has an entry. Entries for rows above a since-reduced count are not removed, so
        /// they are written back as well.
        /// </summary>
        public void GetProperties()
        {
            // A server log entry is sent only when more than one summary row is chosen; a single
            // row logs nothing.
            if (ConversionUtils.ToInt(((ExtendedComboBoxItem)cmbRowsCount.SelectedItem).ItemValue) > 1)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ColSummary_Many_Rows_Setting_Changed, string.Empty, string.Empty);
            }

            summaryProperties.RowHeight = (int)nudRowHeight.NumValue;
            summaryProperties.RowsCount = ConversionUtils.ToInt(((ExtendedComboBoxItem)cmbRowsCount.SelectedItem).ItemValue);
            summaryProperties.ShowAggregationFuctionName = chkShowAggregationFuctionName.Checked;
            summaryProperties.ShowSummaryOnceManyRowsSelected = chkShowSummaryOnceManyRowsSelected.Checked;
            summaryProperties.BackColor = clrDefaultCellBackColor.Color;
            UpdateColumnsSummaryCellsSettings();
            summaryProperties.SummaryCells = cellsSettings.GetAllColumnsSummaryCellsSettings();
        }

        private void FillComboBoxRowsCount()
        {
            // Counts 1 to 5. The item value, the count itself, is parsed back with
            // ConversionUtils.ToInt wherever the count is read; the text is the hidden format.
            for (int i = 1; i <= 5; i++)
            {
                cmbRowsCount.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(i), string.Format(StringTable.Get(66544), i)));
            }
        }

        /// <summary>
        /// Rebuilds the row selector with one item per summary row, where the item value is the
        /// zero-based row index. With RowsCount 3, for example, it holds rows 0, 1 and 2. Names
        /// exist only for keys 0 to 4, which matches the 1 to 5 choices in the row count combo.
        /// </summary>
        private void FillComboRowNumbers()
        {
            if (rowNumberNames == null)
            {
                rowNumberNames = new Dictionary<int, string>();
                rowNumberNames.Add(0, TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 9));
                rowNumberNames.Add(1, TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 10));
                rowNumberNames.Add(2, TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 11));
                rowNumberNames.Add(3, TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 12));
                rowNumberNames.Add(4, TcTextTranslation.ArabizingFormText(StringTable.Get(95722), 13));
            }

            cmbRowNumbers.Items.Clear();
            for (int i = 0; i < summaryProperties.RowsCount; i++)
            {
                cmbRowNumbers.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(i), rowNumberNames[i]));
            }

            // The first row is selected without raising OnRowNumberSelectionChanged, so refilling
            // does not reload cell settings by itself. Callers such as OnRowsCountSelectionChanged
            // pick the row and apply the settings afterwards.
            cmbRowNumbers.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Lists only columns that exist, have a non-empty name and have a non-zero width. A
        /// zero-width column is left out even though UpdateColumnsSummaryCellsSettings still
        /// creates settings for it.
        /// </summary>
        private void FillAllAvailableColumns()
        {
            lbxAllColumns.SuspendLayout();
            lbxAllColumns.Items.Clear();
            foreach (AvailableColumnInfo aci in columns)
            {
                if (aci == null)
                {
                    continue;
                }

                if (aci.Name == "")
                {
                    continue;
                }

                if (aci.Width == 0)
                {
                    continue;
                }

                CustomListBoxItem objItem = new CustomListBoxItem();
                // The item is added to the list before its Name and Text are set. Name is the key
                // that CurrentColumn and GetSelectedColumnName use; Text is the caption shown to
                // the user.
                lbxAllColumns.Items.Add(objItem);
                objItem.Name = aci.Name;
                objItem.Text = aci.Caption;
            }

            lbxAllColumns.SelectedIndexWithoutEvetns = 0;
            lbxAllColumns.ResumeLayout();
            // When no column qualifies, the whole panel is disabled instead of showing editors
            // with nothing to edit.
            Enabled = lbxAllColumns.Items.Count > 0;
        }

        /// <summary>
        /// Offers two functions for every column and five more only when the selected column counts
        /// as numeric, judged by IsNumeric. Combo positions are treated as the AggregationFunctions
        /// integer value in both directions: ApplyColumnsSummaryCellsSettings sets SelectedIndex
        /// from UsedFunction, and UpdateSummaryCellAggregationFunction casts SelectedIndex back.
        /// This insertion order therefore has to follow that enum's numbering.
        /// </summary>
        private void FillAggregationFunctions()
        {
            cmbAggregationFunctions.Items.Clear();
            cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.UsedCounterForColumn.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 11)));
            cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.RowsCount.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 8)));
            if (lbxAllColumns.Items.Count > 0 && IsNumeric(GetSelectedColumnName()))
            {
                cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.CellSum.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 1)));
                cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.CellAverage.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 2)));
                cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.CellMin.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 3)));
                cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.CellMax.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 5)));
                cmbAggregationFunctions.Items.Add(new ExtendedComboBoxItem(AggregationFunctions.CellMode.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 4)));
            }
        }

        /// <summary>
        /// As with aggregation functions, the combo position is cast to
        /// ColumnsSummaryCellFormatting and back. This order must therefore match the enum: None at
        /// 0, OnlyFrontColor at 1, OnlyBackColor at 2, ForeAndBackColor at 3.
        /// </summary>
        private void FillCellFormattingTypes()
        {
            cmbCellFormatting.Items.Clear();
            cmbCellFormatting.Items.Add(new ExtendedComboBoxItem(ColumnsSummaryCellFormatting.None.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 18)));
            cmbCellFormatting.Items.Add(new ExtendedComboBoxItem(ColumnsSummaryCellFormatting.OnlyFrontColor.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 20)));
            cmbCellFormatting.Items.Add(new ExtendedComboBoxItem(ColumnsSummaryCellFormatting.OnlyBackColor.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 19)));
            cmbCellFormatting.Items.Add(new ExtendedComboBoxItem(ColumnsSummaryCellFormatting.ForeAndBackColor.ToString(), TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 21)));
            cmbCellFormatting.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Lists the conditional formats from ConditionalFormattingService, with each format's ID
        /// as the item value and its name as the text. Unlike the other fills, it selects the first
        /// item through SelectedIndex instead of SelectedIndexWithoutEvetns. An empty result leaves
        /// nothing selected, and UpdateSummaryCellFormattingCell then shows only the add button.
        /// </summary>
        private void FillAvailableFormatting()
        {
            cmbAvailableFormatting.Items.Clear();
            foreach (ConditionalFormattingInfo cfi in ConditionalFormattingService.Instance.GetAllConditionalFormats(true))
            {
                cmbAvailableFormatting.Items.Add(new ExtendedComboBoxItem(cfi.ID, cfi.Name));
            }

            if (cmbAvailableFormatting.Items.Count > 0)
            {
                cmbAvailableFormatting.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A column counts as numeric only if the summary service does not limit it to count
        /// summaries and its NeedNumbersFont flag is set. The flag is taken from the first column
        /// in the array with that key. A key that matches no column gives false.
        /// </summary>
        public bool IsNumeric(string colKey)
        {
            if (ColumnsSummaryService.Instance.IsColumnOnlyWithCountSummary(colKey))
            {
                return false;
            }

            foreach (AvailableColumnInfo aci in columns)
            {
                if (aci != null && aci.Name == colKey)
                {
                    return aci.NeedNumbersFont;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies a new row count live. It stores the count, creates settings for any new rows,
        /// rebuilds the row selector and reapplies the chosen cell's settings. For example, with
        /// row 4 selected and the count dropped from 5 to 2, the selector falls back to row 0.
        /// </summary>
        private void OnRowsCountSelectionChanged(object sender, EventArgs e)
        {
            summaryProperties.RowsCount = ConversionUtils.ToInt(((ExtendedComboBoxItem)cmbRowsCount.SelectedItem).ItemValue);
            UpdateColumnsSummaryCellsSettings();
            // The previous index is read before FillComboRowNumbers, because that call clears the
            // items and resets the selection to 0.
            int previousRowIndex = cmbRowNumbers.SelectedIndex;
            FillComboRowNumbers();
            // The selected row is reset to 0 whenever the new count is not greater than the
            // previously selected row. Otherwise the previous row is kept.
            cmbRowNumbers.SelectedIndexWithoutEvetns = previousRowIndex >= 0 && previousRowIndex < summaryProperties.RowsCount ? previousRowIndex : 0;
            // Applying needs a selected column, since CurrentCellSettings looks the cell up by
            // column name.
            if (lbxAllColumns.SelectedItem != null)
            {
                ApplyColumnsSummaryCellsSettings();
            }
        }

        /// <summary>
        /// There is no column guard here. The row combo is filled with events suppressed, so this
        /// runs only on a selection change made after the list has a column selected.
        /// </summary>
        private void OnRowNumberSelectionChanged(object sender, EventArgs e)
        {
            ApplyColumnsSummaryCellsSettings();
        }

        private void OnAvailableColumnsItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            UpdateCurrentColumnProperties();
        }

        /// <summary>
        /// This writes the chosen function into the current cell with no check that a column is
        /// selected.
        /// </summary>
        private void OnAggregationFunctionsSelectionChanged(object sender, EventArgs e)
        {
            UpdateSummaryCellAggregationFunction();
        }

        private void OnFormattingTypesSelectionChanged(object sender, EventArgs eventArgs)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellFormattingCell();
            }
        }

        private void OnAvailableFormattingSelectionChanged(object sender, EventArgs e)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellConditionalFormattingKey();
            }
        }

        /// <summary>
        /// The null check covers calls made before the constructor assigns summaryProperties, such
        /// as during InitDesigner. Later changes go straight into the properties, without waiting
        /// for GetProperties.
        /// </summary>
        private void OnBackColorChanged(object sender, EventArgs e)
        {
            if (summaryProperties != null)
            {
                summaryProperties.BackColor = clrDefaultCellBackColor.Color;
            }
        }

        /// <summary>
        /// This guard and the ones in the other picker handlers skip the write while no column is
        /// selected. That is the state while InitDesigner assigns the pickers' starting colors.
        /// </summary>
        private void OnUpForeColorChanged(object sender, EventArgs e)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellUpForeColor();
            }
        }

        private void OnDownForeColorChanged(object sender, EventArgs e)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellDownForeColor();
            }
        }

        private void OnCellBackColor1_ColorChanged(object sender, EventArgs eventArgs)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellBackColor1();
            }
        }

        private void OnCellBackColor2_ColorChanged(object sender, EventArgs eventArgs)
        {
            if (lbxAllColumns.SelectedItem != null)
            {
                UpdateSummaryCellBackColor2();
            }
        }

        /// <summary>
        /// Checks the conditional formatting feature first and shows the unauthorized message, then
        /// stops, when it is not allowed. After the dialog closes with Yes, it reloads the format
        /// list, selects the new format by the ID the dialog exposes and shows the picker, edit
        /// button and add button.
        /// </summary>
        private void OnBtnAddCustomCellFormatting_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormatting, out reason) == false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ConditionalFormatting, ParentForm, reason);
                return;
            }

            AddNewConditionalFormattingDialog objAddCnf = new AddNewConditionalFormattingDialog(false);
            objAddCnf.ShowDialog(this);
            if (objAddCnf.DialogResult == DialogResult.Yes)
            {
                FillAvailableFormatting();
                SelectConditionalFormat(objAddCnf.ConditionalFormatID);
                UpdateConditionalFormattingControlsVisibility();
            }
        }

        /// <summary>
        /// Opens the same dialog with true and preloads it with the selected format's ID and name.
        /// This assumes cmbAvailableFormatting has a selected item; the edit button is made visible
        /// only by UpdateConditionalFormattingControlsVisibility, which runs when formats exist or
        /// after one is added.
        /// </summary>
        private void OnBtnEditCustomCellFormatting_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormatting, out reason) == false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ConditionalFormatting, ParentForm, reason);
                return;
            }

            AddNewConditionalFormattingDialog objAddCnf = new AddNewConditionalFormattingDialog(true);
            objAddCnf.ConditionalFormatID = ((ExtendedComboBoxItem)cmbAvailableFormatting.SelectedItem).ItemValue;
            objAddCnf.ObjNewFormatting.ConditionName = cmbAvailableFormatting.SelectedItem.ToString();
            objAddCnf.ShowDialog(this);
            if (objAddCnf.DialogResult == DialogResult.Yes)
            {
                // The ID is copied before FillAvailableFormatting rebuilds the combo, then used to
                // reselect the edited format in the new list.
                string strCnfKey = objAddCnf.ConditionalFormatID;
                FillAvailableFormatting();
                SelectConditionalFormat(strCnfKey);
            }
        }

        /// <summary>
        /// Makes sure every row below RowsCount has settings for every non-null column. Existing
        /// entries are kept and put back unchanged; missing ones get a new default object. With
        /// RowsCount 2 and columns A and B, for example, it ensures (0,A), (0,B), (1,A) and (1,B).
        /// It never removes entries, so settings for hidden columns or removed rows survive.
        /// </summary>
        private void UpdateColumnsSummaryCellsSettings()
        {
            for (int i = 0; i < summaryProperties.RowsCount; i++)
            {
                foreach (AvailableColumnInfo aci in columns)
                {
                    if (aci == null)
                    {
                        continue;
                    }

                    ColumnsSummaryCellSettings objNew = null;
                    objNew = cellsSettings.GetColumnsSummaryCellSettings(i, aci.Name);
                    if (objNew == null)
                    {
                        objNew = new ColumnsSummaryCellSettings();
                        objNew.RowIndex = i;
                        objNew.ColName = aci.Name;
                    }

                    cellsSettings.SetColumnsSummaryCellSettings(objNew.RowIndex, objNew.ColName, objNew);
                }
            }
        }

        /// <summary>
        /// Looks up the settings of the cell chosen by the row combo and the column list on every
        /// access, and returns null when the pair has no entry. It needs both a selected row and a
        /// selected column. Entries exist for every listed column and every row below RowsCount
        /// because UpdateColumnsSummaryCellsSettings runs at construction, in SetProperties and on
        /// each row count change.
        /// </summary>
        private ColumnsSummaryCellSettings CurrentCellSettings
        {
            get
            {
                return cellsSettings.GetColumnsSummaryCellSettings(GetSelectedRow(), GetSelectedColumnName());
            }
        }

        /// <summary>
        /// Pushes one cell's stored settings into the editors. The formatting mode is set before
        /// the colors. If the combo's SelectedIndexChanged fires, UpdateSummaryCellFormattingCell
        /// shows the matching editor group and writes the same mode back. A missing or empty
        /// conditional format key leaves the format combo's current selection as it is.
        /// </summary>
        private void ApplyColumnsSummaryCellsSettings()
        {
            cmbAggregationFunctions.SelectedIndex = (int)CurrentCellSettings.UsedFunction;
            cmbCellFormatting.SelectedIndex = (int)CurrentCellSettings.CellFormatting;
            SelectConditionalFormat(CurrentCellSettings.ConditionalFormattingKey);
            clrUpForeColor.Color = CurrentCellSettings.CellUpForeColor;
            clrDownForeColor.Color = CurrentCellSettings.CellDownForeColor;
            clrCellBackColor1.Color = CurrentCellSettings.CellBackColor1;
            clrCellBackColor2.Color = CurrentCellSettings.CellBackColor2;
        }

        /// <summary>
        /// Expects a selected list item; callers guard this with a SelectedItem or item count
        /// check.
        /// </summary>
        private string GetSelectedColumnName()
        {
            return lbxAllColumns.SelectedItem.Name;
        }

        /// <summary>
        /// The row item values are the zero-based indices set in FillComboRowNumbers, so the result
        /// is a row index, not a count.
        /// </summary>
        private int GetSelectedRow()
        {
            return ConversionUtils.ToInt(((ExtendedComboBoxItem)cmbRowNumbers.SelectedItem).ItemValue);
        }

        /// <summary>
        /// Called when a different column is chosen. It updates the caption, then rebuilds the
        /// aggregation list because the numeric choices depend on the column. The format list is
        /// reloaded only when this cell has no conditional format key yet; finally the cell's
        /// settings are loaded.
        /// </summary>
        private void UpdateCurrentColumnProperties()
        {
            lblCurrentColumnName.Text = string.Format(TcTextTranslation.ArabizingFormText(StringTable.Get(7284), 14), lbxAllColumns.SelectedItem.Text);
            FillAggregationFunctions();
            if (CurrentCellSettings.ConditionalFormattingKey == null)
            {
                FillAvailableFormatting();
            }

            ApplyColumnsSummaryCellsSettings();
        }

        private void UpdateSummaryCellAggregationFunction()
        {
            CurrentCellSettings.UsedFunction = (AggregationFunctions)cmbAggregationFunctions.SelectedIndex;
        }

        /// <summary>
        /// Hides all twelve formatting editors, then shows only the group the chosen mode needs,
        /// and finally records the mode in the current cell. None shows nothing. Front color shows
        /// up and down colors, and back color shows back colors 1 and 2. Fore and back shows either
        /// the add button alone, when no formats exist, or the full format picker.
        /// </summary>
        private void UpdateSummaryCellFormattingCell()
        {
            ColumnsSummaryCellFormatting csc = (ColumnsSummaryCellFormatting)cmbCellFormatting.SelectedIndex;
            lblUpForeColor.Visible = false;
            clrUpForeColor.Visible = false;
            lblDownForeColor.Visible = false;
            clrDownForeColor.Visible = false;
            lblCellBackColor1.Visible = false;
            clrCellBackColor1.Visible = false;
            lblCellBackColor2.Visible = false;
            clrCellBackColor2.Visible = false;
            lblAvailableFormatting.Visible = false;
            cmbAvailableFormatting.Visible = false;
            btnAddCustomCellFormatting.Visible = false;
            btnEditCustomCellFormatting.Visible = false;
            switch (csc)
            {
                case ColumnsSummaryCellFormatting.None:
                    break;

                case ColumnsSummaryCellFormatting.OnlyFrontColor:
                    lblUpForeColor.Visible = true;
                    clrUpForeColor.Visible = true;
                    lblDownForeColor.Visible = true;
                    clrDownForeColor.Visible = true;
                    break;

                case ColumnsSummaryCellFormatting.OnlyBackColor:
                    lblCellBackColor1.Visible = true;
                    clrCellBackColor1.Visible = true;
                    lblCellBackColor2.Visible = true;
                    clrCellBackColor2.Visible = true;
                    break;

                case ColumnsSummaryCellFormatting.ForeAndBackColor:
                    if (cmbAvailableFormatting.Items.Count == 0)
                    {
                        btnAddCustomCellFormatting.Visible = true;
                        // With no formats to pick, the add button moves up from Y 420 to the
                        // combo's Y of 375, into the picker's empty slot. Its X, already mirrored
                        // for Arabic, stays the same.
                        btnAddCustomCellFormatting.Location = new Point(btnAddCustomCellFormatting.Location.X, cmbAvailableFormatting.Location.Y);
                    }
                    else
                    {
                        UpdateConditionalFormattingControlsVisibility();
                    }

                    break;
            }

            CurrentCellSettings.CellFormatting = (ColumnsSummaryCellFormatting)cmbCellFormatting.SelectedIndex;
        }

        /// <summary>
        /// Shows the format picker with the edit and add buttons and puts the add button back on
        /// its lower row. It sets X explicitly to 345 for left-to-right or 10 for Arabic, because
        /// the no-format case may have moved the button to the picker's row.
        /// </summary>
        private void UpdateConditionalFormattingControlsVisibility()
        {
            lblAvailableFormatting.Visible = true;
            cmbAvailableFormatting.Visible = true;
            btnEditCustomCellFormatting.Visible = true;
            btnAddCustomCellFormatting.Location = !GlobalFlags.IsArabic ? new Point(345, 420) : new Point(10, 420);
            btnAddCustomCellFormatting.Visible = true;
        }

        /// <summary>
        /// Stores the selected format's ID, not its display name, as the key that
        /// SelectConditionalFormat later matches against item values.
        /// </summary>
        private void UpdateSummaryCellConditionalFormattingKey()
        {
            CurrentCellSettings.ConditionalFormattingKey = ((ExtendedComboBoxItem)cmbAvailableFormatting.SelectedItem).ItemValue;
        }

        private void UpdateSummaryCellUpForeColor()
        {
            CurrentCellSettings.CellUpForeColor = clrUpForeColor.Color;
        }

        private void UpdateSummaryCellDownForeColor()
        {
            CurrentCellSettings.CellDownForeColor = clrDownForeColor.Color;
        }

        private void UpdateSummaryCellBackColor1()
        {
            CurrentCellSettings.CellBackColor1 = clrCellBackColor1.Color;
        }

        private void UpdateSummaryCellBackColor2()
        {
            CurrentCellSettings.CellBackColor2 = clrCellBackColor2.Color;
        }

        /// <summary>
        /// Selects the format whose ID matches. It returns early when the ID is null or empty, or
        /// when the service reports the format no longer exists. In those cases the combo keeps its
        /// current selection and the cell keeps its stored key. The loop does not stop at the first
        /// match, so if IDs repeated, the last matching item would be selected.
        /// </summary>
        private void SelectConditionalFormat(string conditionalFormatID)
        {
            if (string.IsNullOrEmpty(conditionalFormatID))
            {
                return;
            }

            if (ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID) == false)
            {
                return;
            }

            foreach (ExtendedComboBoxItem objItem in cmbAvailableFormatting.Items)
            {
                if (objItem.ItemValue == conditionalFormatID)
                {
                    cmbAvailableFormatting.SelectedItem = objItem;
                }
            }
        }

        /// <summary>
        /// Releases the components container, if it was created, only on an explicit dispose and
        /// not during finalization, then lets UserControl dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Maps a pair of row index and column name to that cell's settings object. KeyValuePair is
        /// a struct, so two keys built from the same row and name compare equal and find the same
        /// entry.
        /// </summary>
        private class CellSettingsLookup
        {
            private Dictionary<KeyValuePair<int, string>, ColumnsSummaryCellSettings> settingsByKey;

            /// <summary>
            /// Indexes the stored list by each item's row and column. A duplicate pair in the list
            /// makes Dictionary.Add throw ArgumentException, so the constructor expects pairs to be
            /// unique.
            /// </summary>
            public CellSettingsLookup(List<ColumnsSummaryCellSettings> listColumnSummaryCellsSettings)
            {
                AllocHelper.CreateAllocCounter();
                settingsByKey = new Dictionary<KeyValuePair<int, string>, ColumnsSummaryCellSettings>();
                foreach (ColumnsSummaryCellSettings objItem in listColumnSummaryCellsSettings)
                {
                    KeyValuePair<int, string> objKey = new KeyValuePair<int, string>(objItem.RowIndex, objItem.ColName);
                    settingsByKey.Add(objKey, objItem);
                }
            }

            /// <summary>
            /// Returns null rather than throwing for an unknown pair.
            /// UpdateColumnsSummaryCellsSettings relies on this to decide when to create a default
            /// entry.
            /// </summary>
            public ColumnsSummaryCellSettings GetColumnsSummaryCellSettings(int rowIndex, string colName)
            {
                KeyValuePair<int, string> objKey = new KeyValuePair<int, string>(rowIndex, colName);
                if (settingsByKey.ContainsKey(objKey))
                {
                    return settingsByKey[objKey];
                }

                return null;
            }

            /// <summary>
            /// Replaces the entry for an existing pair or adds a new one, so calling it repeatedly
            /// with the same pair never throws.
            /// </summary>
            public void SetColumnsSummaryCellSettings(int rowIndex, string colName, ColumnsSummaryCellSettings cellSettings)
            {
                KeyValuePair<int, string> objKey = new KeyValuePair<int, string>(rowIndex, colName);
                if (settingsByKey.ContainsKey(objKey))
                {
                    settingsByKey[objKey] = cellSettings;
                    return;
                }

                settingsByKey.Add(objKey, cellSettings);
            }

            /// <summary>
            /// Returns a new list holding the same settings objects, not copies. Its order follows
            /// the dictionary's enumeration, not any row or column sequence.
            /// </summary>
            public List<ColumnsSummaryCellSettings> GetAllColumnsSummaryCellsSettings()
            {
                return new List<ColumnsSummaryCellSettings>(settingsByKey.Values);
            }
        }
    }
}
