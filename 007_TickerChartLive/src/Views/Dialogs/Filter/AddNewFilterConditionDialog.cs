/*
 * Modal WinForms dialog that builds one filter condition as a three-part string: a left-hand
 * operand, a value from the condition combo, and a right-hand operand, kept in Condition. Each
 * operand side has a kind selector. Its change handler shows one group of controls for that kind,
 * refills the group's list from a service singleton and hides the previously shown group. On Load
 * the selectors are filled and any Condition the caller set beforehand is split back into the
 * controls; OK reads the visible groups back into ids and joins them. The last chosen kind of each
 * side and the shared availableColumns cache carry state between handlers, and in Arabic mode the
 * layout is mirrored once at construction.
 */
#pragma warning disable 109

namespace TickerChartLive.Views.Dialogs.Filter
{
    using Common;
    using Common.ServerLogger;
    using Microsoft.VisualBasic.CompilerServices;
    using Services;
    using Services.AvailableColumns;
    using Services.FinancialColumn;
    using Services.FreeColumns;
    using Services.TechnicalStrategy_CustomColumn;
    using Services.TextTranslation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartLive.Views.Dialogs.FinancialColumn;
    using TickerChartLive.Views.Dialogs.FreeColumns;
    using TickerChartLive.Views.Dialogs.TechnicalStrategy;
    using TickerChartLive.Views.Screens.CustomColumn;

    /// <summary>
    /// Child controls are created in code by InitDesigner; InitializeComponent only sets form-level
    /// properties and the Load hook. The alternative groups of each side are stacked at the same
    /// coordinates, so the layout only reads correctly while at most one group per side is visible.
    /// </summary>
    [DesignerGenerated]
    public class AddNewFilterConditionDialog : CustomDialogBox
    {
        /// <summary>
        /// Three-part condition text behind the Condition property; read by LoadConditionToControls
        /// on Load and replaced by BtnOk_Click only when both operands resolve to a non-empty id.
        /// </summary>
        private string condition;
        /// <summary>
        /// Controls whose names end in To repeat the left-hand operand's controls for the
        /// right-hand operand; each side's alternative groups share one row and are switched by
        /// visibility.
        /// </summary>
        internal CustomLabel lblComparing;
        internal CustomComboBox cmboComparing;
        internal CustomLabel lblFieldType;
        internal CustomComboBox cmboFieldType;
        internal CustomLabel lblFieldName;
        internal CustomComboBox cmboFieldName;
        internal CustomLabel lblCustomColumn;
        internal CustomComboBox cmboCustomColumn;
        internal CustomButton btnAddNewCustomColumn;
        internal CustomLabel lblFreeColumn;
        internal CustomComboBox cmboFreeColumn;
        internal CustomButton btnAddNewFreeColumn;
        internal CustomLabel lblStrategy;
        internal CustomComboBox cmboStrategy;
        internal CustomButton btnAddNewStrategy;
        internal CustomLabel lblFinancialColumn;
        internal CustomComboBox cmboFinancialColumn;
        internal CustomButton btnAddNewFinancialColumn;
        internal CustomHorizentalSeparator separatorCondition;
        internal CustomLabel lblCondition;
        internal CustomComboBox cmboCondition;
        internal CustomHorizentalSeparator separatorComparingTo;
        internal CustomLabel lblComparingTo;
        internal CustomComboBox cmboComparingTo;
        internal CustomLabel lblValue;
        internal CustomTextBox txtValue;
        internal CustomLabel lblFieldTypeTo;
        internal CustomComboBox cmboFieldTypeTo;
        internal CustomLabel lblFieldNameTo;
        internal CustomComboBox cmboFieldNameTo;
        internal CustomLabel lblCustomColumnTo;
        internal CustomComboBox cmboCustomColumnTo;
        internal CustomButton btnAddNewCustomColumnTo;
        internal CustomLabel lblFreeColumnTo;
        internal CustomComboBox cmboFreeColumnTo;
        internal CustomButton btnAddNewFreeColumnTo;
        internal CustomLabel lblStrategyTo;
        internal CustomComboBox cmboStrategyTo;
        internal CustomButton btnAddNewStrategyTo;
        internal CustomLabel lblFinancialColumnTo;
        internal CustomComboBox cmboFinancialColumnTo;
        internal CustomButton btnAddNewFinancialColumnTo;
        internal CustomButton btnOk;
        internal CustomButton btnCancel;

        /// <summary>
        /// Kind value the left selector held before the current change.
        /// CmboComparing_SelectedIndexChanged hands it to UpdateControlsVisibility, which uses it
        /// to hide the old group and decide whether to shift the lower block, and only then stores
        /// the new value.
        /// </summary>
        private string lastComparingValue;

        /// <summary>
        /// Same role for the right-hand selector; the right side never shifts controls, so this
        /// value is used only to hide the old right-hand group.
        /// </summary>
        private string lastComparingToValue;

        /// <summary>
        /// Column list from AvailableColumnsService, replaced each time FillAvailableFieldsType
        /// runs for either side. FillAvailableFieldsNames and GetCategoryFromFieldName read
        /// whatever the most recent fill left here, so both sides share one cache.
        /// </summary>
        private AvailableColumnInfo[] availableColumns;

        /// <summary>
        /// Disposed together with the form in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Callers set this before showing the dialog to edit an existing condition, and read it
        /// after an OK result. LoadConditionToControls applies a value only if it splits on '|'
        /// into exactly three parts.
        /// </summary>
        public string Condition
        {
            get
            {
                return this.condition;
            }
            set
            {
                this.condition = value;
            }
        }

        /// <summary>
        /// Order matters: InitDesigner must create and add the controls before direction, text and
        /// visibility are applied, and UpdateLayout runs last so it mirrors the final designer
        /// coordinates. No list is filled here; the Load handler does that.
        /// </summary>
        public AddNewFilterConditionDialog()
        {
            bw.ajz.adtl();
            // Both previous-kind values are seeded before any handler can fire, so the first
            // selection change already has a value to compare with when deciding what to hide and
            // whether to shift.
            this.lastComparingValue = bv.ajj.tE1kD1vbB(-850146419 ^ -850200649);
            this.lastComparingToValue = bv.ajj.tE1kD1vbB(849007752 ^ 849078450);
            // Besides the form size, InitializeComponent hooks Load, which later fills the
            // selectors and reloads Condition.
            this.InitializeComponent();
            this.InitDesigner();
            // Resizing is off and the form's minimum and maximum sizes are both 460 by 410, so the
            // Width that UpdateLayout mirrors against is a fixed 460.
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsVisibility();
            this.UpdateLayout();
        }

        /// <summary>
        /// Builds every control and places it on a grid: labels at X 10, combos at X 115, add
        /// buttons at X 325, with rows 40 pixels apart. It wires the selector and button handlers
        /// and adds everything to Controls between SuspendLayout and ResumeLayout, so the layout is
        /// computed once at the end.
        /// </summary>
        private void InitDesigner()
        {
            this.lblComparing = new CustomLabel();
            this.lblFieldType = new CustomLabel();
            this.lblFieldName = new CustomLabel();
            this.lblCondition = new CustomLabel();
            this.lblComparingTo = new CustomLabel();
            this.lblValue = new CustomLabel();
            this.lblCustomColumn = new CustomLabel();
            this.lblFreeColumn = new CustomLabel();
            this.lblStrategy = new CustomLabel();
            this.lblFinancialColumn = new CustomLabel();
            this.lblFieldTypeTo = new CustomLabel();
            this.lblFieldNameTo = new CustomLabel();
            this.lblCustomColumnTo = new CustomLabel();
            this.lblFreeColumnTo = new CustomLabel();
            this.lblStrategyTo = new CustomLabel();
            this.lblFinancialColumnTo = new CustomLabel();
            // Combos start empty with nothing selected; the fill helpers populate them only after
            // Load or after a kind is chosen.
            this.cmboComparing = new CustomComboBox(null);
            this.cmboFieldType = new CustomComboBox(null);
            this.cmboFieldName = new CustomComboBox(null);
            this.cmboCondition = new CustomComboBox(null);
            this.cmboComparingTo = new CustomComboBox(null);
            this.cmboCustomColumn = new CustomComboBox(null);
            this.cmboFreeColumn = new CustomComboBox(null);
            this.cmboStrategy = new CustomComboBox(null);
            this.cmboFinancialColumn = new CustomComboBox(null);
            this.cmboFieldTypeTo = new CustomComboBox(null);
            this.cmboFieldNameTo = new CustomComboBox(null);
            this.cmboCustomColumnTo = new CustomComboBox(null);
            this.cmboFreeColumnTo = new CustomComboBox(null);
            this.cmboStrategyTo = new CustomComboBox(null);
            this.cmboFinancialColumnTo = new CustomComboBox(null);
            this.btnAddNewCustomColumn = new CustomButton();
            this.btnAddNewFreeColumn = new CustomButton();
            this.btnAddNewStrategy = new CustomButton();
            this.btnAddNewFinancialColumn = new CustomButton();
            this.btnAddNewCustomColumnTo = new CustomButton();
            this.btnAddNewFreeColumnTo = new CustomButton();
            this.btnAddNewStrategyTo = new CustomButton();
            this.btnAddNewFinancialColumnTo = new CustomButton();
            this.btnOk = new CustomButton();
            this.btnCancel = new CustomButton();
            this.txtValue = new CustomTextBox();
            this.separatorCondition = new CustomHorizentalSeparator();
            this.separatorComparingTo = new CustomHorizentalSeparator();
            this.SuspendLayout();

            this.lblComparing.AutoSize = true;
            this.lblComparing.BackColor = Color.Transparent;
            this.lblComparing.Location = new Point(10, 50);
            this.lblComparing.Size = new Size(54, 20);
            this.lblComparing.NonResizableFont = true;

            this.lblFieldType.AutoSize = true;
            this.lblFieldType.BackColor = Color.Transparent;
            this.lblFieldType.Location = new Point(10, 90);
            this.lblFieldType.Size = new Size(54, 20);
            this.lblFieldType.NonResizableFont = true;

            this.lblFieldName.AutoSize = true;
            this.lblFieldName.BackColor = Color.Transparent;
            this.lblFieldName.Location = new Point(10, 130);
            this.lblFieldName.Size = new Size(54, 20);
            this.lblFieldName.NonResizableFont = true;

            this.lblCondition.AutoSize = true;
            this.lblCondition.BackColor = Color.Transparent;
            this.lblCondition.Location = new Point(10, 190);
            this.lblCondition.Size = new Size(54, 20);
            this.lblCondition.NonResizableFont = true;

            this.lblComparingTo.AutoSize = true;
            this.lblComparingTo.BackColor = Color.Transparent;
            this.lblComparingTo.Location = new Point(10, 250);
            this.lblComparingTo.Size = new Size(54, 20);
            this.lblComparingTo.NonResizableFont = true;

            this.lblValue.AutoSize = true;
            this.lblValue.BackColor = Color.Transparent;
            this.lblValue.Location = new Point(10, 290);
            this.lblValue.Size = new Size(54, 20);
            this.lblValue.NonResizableFont = true;

            // The custom, free, strategy and financial labels share the Y 90 row with
            // lblFieldType. Only the group that matches the left selector is made visible, so they
            // never show together.
            this.lblCustomColumn.AutoSize = true;
            this.lblCustomColumn.BackColor = Color.Transparent;
            this.lblCustomColumn.Location = new Point(10, 90);
            this.lblCustomColumn.Size = new Size(54, 20);
            this.lblCustomColumn.NonResizableFont = true;

            this.lblFreeColumn.AutoSize = true;
            this.lblFreeColumn.BackColor = Color.Transparent;
            this.lblFreeColumn.Location = new Point(10, 90);
            this.lblFreeColumn.Size = new Size(54, 20);
            this.lblFreeColumn.NonResizableFont = true;

            this.lblStrategy.AutoSize = true;
            this.lblStrategy.BackColor = Color.Transparent;
            this.lblStrategy.Location = new Point(10, 90);
            this.lblStrategy.Size = new Size(54, 20);
            this.lblStrategy.NonResizableFont = true;

            this.lblFinancialColumn.AutoSize = true;
            this.lblFinancialColumn.BackColor = Color.Transparent;
            this.lblFinancialColumn.Location = new Point(10, 90);
            this.lblFinancialColumn.Size = new Size(54, 20);
            this.lblFinancialColumn.NonResizableFont = true;

            // Right-hand groups sit on the Y 290 row, with the second field row at 330; lblValue
            // from above shares the 290 row as well.
            this.lblFieldTypeTo.AutoSize = true;
            this.lblFieldTypeTo.BackColor = Color.Transparent;
            this.lblFieldTypeTo.Location = new Point(10, 290);
            this.lblFieldTypeTo.Size = new Size(54, 20);
            this.lblFieldTypeTo.NonResizableFont = true;

            this.lblFieldNameTo.AutoSize = true;
            this.lblFieldNameTo.BackColor = Color.Transparent;
            this.lblFieldNameTo.Location = new Point(10, 330);
            this.lblFieldNameTo.Size = new Size(54, 20);
            this.lblFieldNameTo.NonResizableFont = true;

            this.lblCustomColumnTo.AutoSize = true;
            this.lblCustomColumnTo.BackColor = Color.Transparent;
            this.lblCustomColumnTo.Location = new Point(10, 290);
            this.lblCustomColumnTo.Size = new Size(54, 20);
            this.lblCustomColumnTo.NonResizableFont = true;

            this.lblFreeColumnTo.AutoSize = true;
            this.lblFreeColumnTo.BackColor = Color.Transparent;
            this.lblFreeColumnTo.Location = new Point(10, 290);
            this.lblFreeColumnTo.Size = new Size(54, 20);
            this.lblFreeColumnTo.NonResizableFont = true;

            this.lblStrategyTo.AutoSize = true;
            this.lblStrategyTo.BackColor = Color.Transparent;
            this.lblStrategyTo.Location = new Point(10, 290);
            this.lblStrategyTo.Size = new Size(54, 20);
            this.lblStrategyTo.NonResizableFont = true;

            this.lblFinancialColumnTo.AutoSize = true;
            this.lblFinancialColumnTo.BackColor = Color.Transparent;
            this.lblFinancialColumnTo.Location = new Point(10, 290);
            this.lblFinancialColumnTo.Size = new Size(54, 20);
            this.lblFinancialColumnTo.NonResizableFont = true;

            // Only the two kind selectors and the two field-type combos get change handlers; the
            // field-name combos and the item-list combos are read only when OK is pressed.
            this.cmboComparing.BackColor = Color.Transparent;
            this.cmboComparing.Location = new Point(115, 45);
            this.cmboComparing.Padding = new Padding(4, 0, 4, 0);
            // SelectedIndex -1 with a null SelectedItem leaves the combo unselected until a fill
            // helper selects index 0.
            this.cmboComparing.SelectedIndex = -1;
            this.cmboComparing.SelectedItem = null;
            this.cmboComparing.Size = new Size(200, 26);
            this.cmboComparing.NonResizableFont = true;
            this.cmboComparing.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboComparing_SelectedIndexChanged);

            this.cmboFieldType.BackColor = Color.Transparent;
            this.cmboFieldType.Location = new Point(115, 85);
            this.cmboFieldType.Padding = new Padding(4, 0, 4, 0);
            this.cmboFieldType.SelectedIndex = -1;
            this.cmboFieldType.SelectedItem = null;
            this.cmboFieldType.Size = new Size(200, 26);
            this.cmboFieldType.NonResizableFont = true;
            this.cmboFieldType.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboFieldType_SelectedIndexChanged);

            this.cmboFieldName.BackColor = Color.Transparent;
            this.cmboFieldName.Location = new Point(115, 125);
            this.cmboFieldName.Padding = new Padding(4, 0, 4, 0);
            this.cmboFieldName.SelectedIndex = -1;
            this.cmboFieldName.SelectedItem = null;
            this.cmboFieldName.Size = new Size(200, 26);
            this.cmboFieldName.NonResizableFont = true;

            this.cmboCondition.BackColor = Color.Transparent;
            this.cmboCondition.Location = new Point(115, 185);
            this.cmboCondition.Padding = new Padding(4, 0, 4, 0);
            this.cmboCondition.SelectedIndex = -1;
            this.cmboCondition.SelectedItem = null;
            this.cmboCondition.Size = new Size(200, 26);
            this.cmboCondition.NonResizableFont = true;

            this.cmboComparingTo.BackColor = Color.Transparent;
            this.cmboComparingTo.Location = new Point(115, 245);
            this.cmboComparingTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboComparingTo.SelectedIndex = -1;
            this.cmboComparingTo.SelectedItem = null;
            this.cmboComparingTo.Size = new Size(200, 26);
            this.cmboComparingTo.NonResizableFont = true;
            // The right-hand selector has its own handler, so right-hand groups are switched
            // independently of the left side.
            this.cmboComparingTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboComparingTo_SelectedIndexChanged);

            this.cmboCustomColumn.BackColor = Color.Transparent;
            this.cmboCustomColumn.Location = new Point(115, 85);
            this.cmboCustomColumn.Padding = new Padding(4, 0, 4, 0);
            this.cmboCustomColumn.SelectedIndex = -1;
            this.cmboCustomColumn.SelectedItem = null;
            this.cmboCustomColumn.Size = new Size(200, 26);
            this.cmboCustomColumn.NonResizableFont = true;

            this.cmboFreeColumn.BackColor = Color.Transparent;
            this.cmboFreeColumn.Location = new Point(115, 85);
            this.cmboFreeColumn.Padding = new Padding(4, 0, 4, 0);
            this.cmboFreeColumn.SelectedIndex = -1;
            this.cmboFreeColumn.SelectedItem = null;
            this.cmboFreeColumn.Size = new Size(200, 26);
            this.cmboFreeColumn.NonResizableFont = true;

            this.cmboStrategy.BackColor = Color.Transparent;
            this.cmboStrategy.Location = new Point(115, 85);
            this.cmboStrategy.Padding = new Padding(4, 0, 4, 0);
            this.cmboStrategy.SelectedIndex = -1;
            this.cmboStrategy.SelectedItem = null;
            this.cmboStrategy.Size = new Size(200, 26);
            this.cmboStrategy.NonResizableFont = true;

            this.cmboFinancialColumn.BackColor = Color.Transparent;
            this.cmboFinancialColumn.Location = new Point(115, 85);
            this.cmboFinancialColumn.Padding = new Padding(4, 0, 4, 0);
            this.cmboFinancialColumn.SelectedIndex = -1;
            this.cmboFinancialColumn.SelectedItem = null;
            this.cmboFinancialColumn.Size = new Size(200, 26);
            this.cmboFinancialColumn.NonResizableFont = true;

            this.cmboFieldTypeTo.BackColor = Color.Transparent;
            this.cmboFieldTypeTo.Location = new Point(115, 285);
            this.cmboFieldTypeTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboFieldTypeTo.SelectedIndex = -1;
            this.cmboFieldTypeTo.SelectedItem = null;
            this.cmboFieldTypeTo.Size = new Size(200, 26);
            this.cmboFieldTypeTo.NonResizableFont = true;
            // Changing the right-hand field type refills only cmboFieldNameTo, from the same
            // availableColumns cache as the left side.
            this.cmboFieldTypeTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboFieldTypesInComparingTo_SelectedIndexChanged);

            this.cmboFieldNameTo.BackColor = Color.Transparent;
            this.cmboFieldNameTo.Location = new Point(115, 325);
            this.cmboFieldNameTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboFieldNameTo.SelectedIndex = -1;
            this.cmboFieldNameTo.SelectedItem = null;
            this.cmboFieldNameTo.Size = new Size(200, 26);
            this.cmboFieldNameTo.NonResizableFont = true;

            this.cmboCustomColumnTo.BackColor = Color.Transparent;
            this.cmboCustomColumnTo.Location = new Point(115, 285);
            this.cmboCustomColumnTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboCustomColumnTo.SelectedIndex = -1;
            this.cmboCustomColumnTo.SelectedItem = null;
            this.cmboCustomColumnTo.Size = new Size(200, 26);
            this.cmboCustomColumnTo.NonResizableFont = true;

            this.cmboFreeColumnTo.BackColor = Color.Transparent;
            this.cmboFreeColumnTo.Location = new Point(115, 285);
            this.cmboFreeColumnTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboFreeColumnTo.SelectedIndex = -1;
            this.cmboFreeColumnTo.SelectedItem = null;
            this.cmboFreeColumnTo.Size = new Size(200, 26);
            this.cmboFreeColumnTo.NonResizableFont = true;

            this.cmboStrategyTo.BackColor = Color.Transparent;
            this.cmboStrategyTo.Location = new Point(115, 285);
            this.cmboStrategyTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboStrategyTo.SelectedIndex = -1;
            this.cmboStrategyTo.SelectedItem = null;
            this.cmboStrategyTo.Size = new Size(200, 26);
            this.cmboStrategyTo.NonResizableFont = true;

            this.cmboFinancialColumnTo.BackColor = Color.Transparent;
            this.cmboFinancialColumnTo.Location = new Point(115, 285);
            this.cmboFinancialColumnTo.Padding = new Padding(4, 0, 4, 0);
            this.cmboFinancialColumnTo.SelectedIndex = -1;
            this.cmboFinancialColumnTo.SelectedItem = null;
            this.cmboFinancialColumnTo.Size = new Size(200, 26);
            this.cmboFinancialColumnTo.NonResizableFont = true;

            // All four left-hand add buttons occupy the same spot beside the shared row;
            // visibility decides which one shows.
            this.btnAddNewCustomColumn.Location = new Point(325, 86);
            this.btnAddNewCustomColumn.Size = new Size(120, 24);
            this.btnAddNewCustomColumn.NonResizableFont = true;
            this.btnAddNewCustomColumn.Click += new System.EventHandler(this.BtnAddNewCustomColumn_Click);

            this.btnAddNewFreeColumn.Location = new Point(325, 86);
            this.btnAddNewFreeColumn.Size = new Size(120, 24);
            this.btnAddNewFreeColumn.NonResizableFont = true;
            this.btnAddNewFreeColumn.Click += new System.EventHandler(this.BtnAddNewFreeColumn_Click);

            this.btnAddNewStrategy.Location = new Point(325, 86);
            this.btnAddNewStrategy.Size = new Size(120, 24);
            this.btnAddNewStrategy.NonResizableFont = true;
            this.btnAddNewStrategy.Click += new System.EventHandler(this.BtnAddNewStrategy_Click);

            this.btnAddNewFinancialColumn.Location = new Point(325, 86);
            this.btnAddNewFinancialColumn.Size = new Size(120, 24);
            this.btnAddNewFinancialColumn.NonResizableFont = true;
            this.btnAddNewFinancialColumn.Click += new System.EventHandler(this.BtnAddNewFinancialColumn_Click);

            // The right-hand add buttons reuse the left-hand click handlers. Those handlers refill
            // both sides' lists after an item is created, so either side can pick the new entry.
            this.btnAddNewCustomColumnTo.Location = new Point(325, 286);
            this.btnAddNewCustomColumnTo.Size = new Size(120, 24);
            this.btnAddNewCustomColumnTo.TabIndex = 21;
            this.btnAddNewCustomColumnTo.NonResizableFont = true;
            this.btnAddNewCustomColumnTo.Click += new System.EventHandler(this.BtnAddNewCustomColumn_Click);

            this.btnAddNewFreeColumnTo.Location = new Point(325, 286);
            this.btnAddNewFreeColumnTo.Size = new Size(120, 24);
            this.btnAddNewFreeColumnTo.TabIndex = 21;
            this.btnAddNewFreeColumnTo.NonResizableFont = true;
            this.btnAddNewFreeColumnTo.Click += new System.EventHandler(this.BtnAddNewFreeColumn_Click);

            this.btnAddNewStrategyTo.Location = new Point(325, 286);
            this.btnAddNewStrategyTo.Size = new Size(120, 24);
            this.btnAddNewStrategyTo.TabIndex = 21;
            this.btnAddNewStrategyTo.NonResizableFont = true;
            this.btnAddNewStrategyTo.Click += new System.EventHandler(this.BtnAddNewStrategy_Click);

            this.btnAddNewFinancialColumnTo.Location = new Point(325, 286);
            this.btnAddNewFinancialColumnTo.Size = new Size(120, 24);
            this.btnAddNewFinancialColumnTo.TabIndex = 21;
            this.btnAddNewFinancialColumnTo.NonResizableFont = true;
            this.btnAddNewFinancialColumnTo.Click += new System.EventHandler(this.BtnAddNewFinancialColumn_Click);

            this.txtValue.BackColor = Color.Transparent;
            // txtValue shares the right-hand row (Y 287) with the alternative groups and shows
            // only for the number kind. Its KeyPress handler filters which characters can be
            // typed.
            this.txtValue.Location = new Point(115, 287);
            this.txtValue.Size = new Size(201, 23);
            this.txtValue.NonResizableFont = true;
            this.txtValue.TextBox_KeyPress += new KeyPressEventHandler(this.TxtValue_KeyPress);

            // OK and Cancel sit at Y 376; ShiftControlsUp and ShiftControlsDown leave them where
            // they are.
            this.btnOk.Location = new Point(280, 376);
            this.btnOk.Size = new Size(75, 22);
            this.btnOk.NonResizableFont = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);

            this.btnCancel.Location = new Point(370, 376);
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);

            // The two separators frame the condition row, and both are moved by ShiftControlsUp
            // and ShiftControlsDown.
            this.separatorCondition.Location = new Point(10, 170);
            this.separatorCondition.Size = new Size(435, 2);

            this.separatorComparingTo.Location = new Point(10, 230);
            this.separatorComparingTo.Size = new Size(435, 2);

            // Every control goes into this.Controls, which SetControlsVisibility and UpdateLayout
            // both walk.
            this.Controls.Add(this.lblComparing);
            this.Controls.Add(this.lblFieldType);
            this.Controls.Add(this.lblFieldName);
            this.Controls.Add(this.lblCondition);
            this.Controls.Add(this.lblComparingTo);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblCustomColumn);
            this.Controls.Add(this.lblFreeColumn);
            this.Controls.Add(this.lblStrategy);
            this.Controls.Add(this.lblFinancialColumn);
            this.Controls.Add(this.cmboComparing);
            this.Controls.Add(this.cmboFieldType);
            this.Controls.Add(this.cmboFieldName);
            this.Controls.Add(this.cmboCondition);
            this.Controls.Add(this.cmboComparingTo);
            this.Controls.Add(this.cmboCustomColumn);
            this.Controls.Add(this.cmboFreeColumn);
            this.Controls.Add(this.cmboStrategy);
            this.Controls.Add(this.cmboFinancialColumn);
            this.Controls.Add(this.lblFieldTypeTo);
            this.Controls.Add(this.lblFieldNameTo);
            this.Controls.Add(this.lblCustomColumnTo);
            this.Controls.Add(this.lblFreeColumnTo);
            this.Controls.Add(this.lblStrategyTo);
            this.Controls.Add(this.lblFinancialColumnTo);
            this.Controls.Add(this.cmboFieldTypeTo);
            this.Controls.Add(this.cmboFieldNameTo);
            this.Controls.Add(this.cmboCustomColumnTo);
            this.Controls.Add(this.cmboFreeColumnTo);
            this.Controls.Add(this.cmboStrategyTo);
            this.Controls.Add(this.cmboFinancialColumnTo);
            this.Controls.Add(this.btnAddNewCustomColumn);
            this.Controls.Add(this.btnAddNewFreeColumn);
            this.Controls.Add(this.btnAddNewStrategy);
            this.Controls.Add(this.btnAddNewFinancialColumn);
            this.Controls.Add(this.btnAddNewStrategyTo);
            this.Controls.Add(this.btnAddNewFinancialColumnTo);
            this.Controls.Add(this.btnAddNewCustomColumnTo);
            this.Controls.Add(this.btnAddNewFreeColumnTo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.separatorCondition);
            this.Controls.Add(this.separatorComparingTo);
            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Arabic mode sets RightToLeft on the form; the control coordinates are mirrored
        /// separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Every caption, including the title and the button texts, passes through
        /// TcTextTranslation.ArabizingFormText with a fixed string and an index, and several labels
        /// share the same index. txtValue alone gets its initial text without translation.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-92476199 ^ -92417903), 4);
            this.lblComparing.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19783922), 5);
            this.lblFieldType.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140460039), 6);
            this.lblFieldName.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(766298353 ^ 766375097), 7);
            this.lblCondition.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072461544), 8);
            this.lblComparingTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805112110), 9);
            this.lblValue.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8088481), 10);
            this.txtValue.Text = bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251880495);
            this.lblCustomColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119318080), 11);
            this.lblFreeColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484809496), 11);
            this.lblStrategy.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072461544), 12);
            this.lblFinancialColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-553394129 ^ -553460633), 23);
            this.lblFieldTypeTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484809496), 6);
            this.lblFieldNameTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1503303668 ^ 1503374268), 7);
            this.lblCustomColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408926913), 11);
            this.lblFreeColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169315308), 11);
            this.lblStrategyTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18927026), 12);
            this.lblFinancialColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1253007126 ^ -1252942686), 23);
            this.btnAddNewCustomColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-370388556 ^ -370315780), 14);
            this.btnAddNewFreeColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251804573), 21);
            this.btnAddNewStrategy.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303945480), 15);
            this.btnAddNewFinancialColumn.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097089358), 24);
            this.btnAddNewCustomColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484809496), 14);
            this.btnAddNewFreeColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072461544), 21);
            this.btnAddNewStrategyTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-480494090 ^ -480443970), 15);
            this.btnAddNewFinancialColumnTo.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994629463), 24);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266229560), 16);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-655458288 ^ -655377320), 17);
        }

        /// <summary>
        /// Mirrors each control horizontally once and keeps its Y: new X = Width - X - control
        /// width. With Width 460, a combo at X 115 and width 200 moves to 145, and an add button at
        /// X 325 and width 120 moves to 15. Later shifts change only Top, so the mirrored X values
        /// stay valid. Non-Arabic mode returns before anything moves.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            foreach (Control control in this.Controls)
            {
                control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Opens the free-column editor; any result other than OK changes nothing. On OK both
        /// sides' free-column lists are refilled, and each fill resets its selection to the first
        /// item. The new FreeColumnID is then selected in the left list if an item with that value
        /// exists.
        /// </summary>
        private void BtnAddNewFreeColumn_Click(object sender, EventArgs e)
        {
            AddNewFreeColumnDialog dialog = new AddNewFreeColumnDialog();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            this.FillAvailableFreeColumns(this.cmboFreeColumn);
            this.FillAvailableFreeColumns(this.cmboFreeColumnTo);
            this.SetComboBoxSelectedItem(this.cmboFreeColumn, dialog.FreeColumnID);
        }

        /// <summary>
        /// On OK both custom-column lists are refilled and the new id is selected in the left list.
        /// Whatever the dialog returns, the strategy and financial lists of both sides are refilled
        /// afterwards.
        /// </summary>
        private void BtnAddNewCustomColumn_Click(object sender, EventArgs e)
        {
            AddNewCustomColumnDialog dialog = new AddNewCustomColumnDialog();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                this.FillAvailableCustomColumns(this.cmboCustomColumn);
                this.FillAvailableCustomColumns(this.cmboCustomColumnTo);
                this.SetComboBoxSelectedItem(this.cmboCustomColumn, dialog.newCustomColumnId);
            }
            this.FillAvailableStrategies(this.cmboStrategy);
            // A fill resets the selection to index 0, so the right-hand SelectedIndex is saved
            // first and put back after the refill. This restores a position rather than an id, so
            // if the list order changes, a different entry can end up selected.
            int strategyIndex = this.cmboStrategyTo.SelectedIndex;
            this.FillAvailableStrategies(this.cmboStrategyTo);
            this.cmboStrategyTo.SelectedIndex = strategyIndex;
            this.FillAvailableFinancialColumns(this.cmboFinancialColumn);
            int financialColumnIndex = this.cmboFinancialColumnTo.SelectedIndex;
            this.FillAvailableFinancialColumns(this.cmboFinancialColumnTo);
            this.cmboFinancialColumnTo.SelectedIndex = financialColumnIndex;
        }

        /// <summary>
        /// Same flow as the free-column handler, for technical strategies. Any exception from the
        /// child dialog or the refills is logged through ServerLogger instead of escaping the
        /// click, and the dialog stays open.
        /// </summary>
        private void BtnAddNewStrategy_Click(object sender, EventArgs e)
        {
            try
            {
                AddNewTechnicalStrategyDialog dialog = new AddNewTechnicalStrategyDialog();
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    this.FillAvailableStrategies(this.cmboStrategy);
                    this.FillAvailableStrategies(this.cmboStrategyTo);
                    this.SetComboBoxSelectedItem(this.cmboStrategy, dialog.newStrategyId);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Same guarded flow for financial columns: on OK both financial lists are refilled, then
        /// the new NewFinancialColumnId is selected in the left list if present.
        /// </summary>
        private void BtnAddNewFinancialColumn_Click(object sender, EventArgs e)
        {
            try
            {
                AddNewFinancialColumnDialog dialog = new AddNewFinancialColumnDialog();
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    this.FillAvailableFinancialColumns(this.cmboFinancialColumn);
                    this.FillAvailableFinancialColumns(this.cmboFinancialColumnTo);
                    this.SetComboBoxSelectedItem(this.cmboFinancialColumn, dialog.NewFinancialColumnId);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// UpdateControlsVisibility must see the previous kind, so it runs before
        /// lastComparingValue is overwritten. Swapping these two lines would make the old and new
        /// values always equal, and the old group would never be hidden. The cast needs a non-null
        /// selection, which FillAvailableComparingItems provides by selecting index 0.
        /// </summary>
        private void CmboComparing_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateControlsVisibility(this.lastComparingValue, 1);
            this.lastComparingValue = ((ExtendedComboBoxItem)this.cmboComparing.SelectedItem).ItemValue;
        }

        /// <summary>
        /// Same pattern for the right-hand selector, passing controlID 2 so
        /// UpdateControlsVisibility takes its right-hand branch.
        /// </summary>
        private void CmboComparingTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateControlsVisibility(this.lastComparingToValue, 2);
            this.lastComparingToValue = ((ExtendedComboBoxItem)this.cmboComparingTo.SelectedItem).ItemValue;
        }

        /// <summary>
        /// Reads the chosen category name from the item at SelectedIndex and refills the left
        /// field-name list with the columns of that category from availableColumns.
        /// </summary>
        private void CmboFieldType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string categoryName = ((ExtendedComboBoxItem)this.cmboFieldType.Items[this.cmboFieldType.SelectedIndex]).ItemValue;
            this.FillAvailableFieldsNames(categoryName, this.cmboFieldName);
        }

        /// <summary>
        /// Right-hand twin of the handler above, filling cmboFieldNameTo from the same shared
        /// cache.
        /// </summary>
        private void CmboFieldTypesInComparingTo_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            string categoryName = ((ExtendedComboBoxItem)this.cmboFieldTypeTo.Items[this.cmboFieldTypeTo.SelectedIndex]).ItemValue;
            this.FillAvailableFieldsNames(categoryName, this.cmboFieldNameTo);
        }

        /// <summary>
        /// Setting Handled swallows the key. Anything other than control characters, digits, '.'
        /// and '-' is rejected. A '.' is also rejected when the text already contains a fixed
        /// string, unless the whole text is selected and about to be replaced. A '-' passes only
        /// when the text does not contain another fixed string and is either empty or fully
        /// selected. Example: with text 12 and the caret at the end, '-' is swallowed.
        /// </summary>
        private void TxtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            // Also true for empty text, where both lengths are 0, so the first character typed
            // into an empty box counts as replacing everything.
            bool allTextSelected = this.txtValue.SelectionLength == this.txtValue.Text.Length;
            if (e.KeyChar == '.' && this.txtValue.Text.Contains(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102818868)) && !allTextSelected)
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-')
            {
                if (this.txtValue.Text.Contains(bv.ajj.tE1kD1vbB(-1982731255 ^ -1982726871)) || (this.txtValue.Text.Length > 0 && !allTextSelected))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Closes with a Cancel result; Condition keeps whatever value it had before the dialog was
        /// shown.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Builds Condition only when both operands resolve to a non-empty id. Otherwise an error
        /// box names the missing side and the dialog stays open with Condition unchanged. The
        /// middle part is the condition combo's value, which FillAvailableConditions preselects at
        /// index 0.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            string[] parts = new string[3];
            string comparingId = this.GetSelectedComparingID(this.cmboComparing);
            if (string.IsNullOrEmpty(comparingId))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72000533), 0), "", TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~92743403 ^ -92674724), 18)), this, false);
                return;
            }
            parts[0] = comparingId;
            parts[1] = ((ExtendedComboBoxItem)this.cmboCondition.SelectedItem).ItemValue;
            string comparingToId = this.GetSelectedComparingToID(this.cmboComparingTo);
            if (string.IsNullOrEmpty(comparingToId))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1503303668 ^ 1503299776), 0), "", TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1755728575 ^ -1755805431), 19)), this, false);
                return;
            }
            parts[2] = comparingToId;
            // LoadConditionToControls splits on '|' and needs exactly three parts, so this join
            // separator and the operand ids must stay consistent with that split for a saved
            // condition to reload.
            this.Condition = string.Join(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58962554), parts);
            // For a form shown with ShowDialog, setting DialogResult ends the modal loop, so no
            // explicit Close is needed here.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hides every control on the form except InnerButton instances, then shows only the fixed
        /// frame: both kind selectors with their labels, the condition row, the two separators, and
        /// OK and Cancel. The per-kind groups appear later through the selector handlers. Right
        /// after construction, neither txtValue nor any of the alternative groups is visible.
        /// </summary>
        private void SetControlsVisibility()
        {
            foreach (Control control in this.Controls)
            {
                if (!(control is InnerButton))
                {
                    control.Visible = false;
                }
            }
            this.lblComparing.Visible = true;
            this.lblComparingTo.Visible = true;
            this.lblCondition.Visible = true;
            this.cmboComparing.Visible = true;
            this.cmboComparingTo.Visible = true;
            this.cmboCondition.Visible = true;
            this.separatorCondition.Visible = true;
            this.separatorComparingTo.Visible = true;
            this.btnOk.Visible = true;
            this.btnCancel.Visible = true;
        }

        /// <summary>
        /// Splits Condition on '|'. An empty value, or one that does not give exactly three parts,
        /// leaves the controls as the fill helpers set them; for example, a four-part value is
        /// ignored entirely rather than partly applied. The parts go in order to the left operand,
        /// the condition combo and the right operand.
        /// </summary>
        private void LoadConditionToControls()
        {
            if (!string.IsNullOrEmpty(this.Condition))
            {
                string[] parts = this.Condition.Split(new char[] { '|' });
                if (parts.Length != 3)
                {
                    return;
                }
                this.SetComparerById(parts[0]);
                this.SetComparingTypeById(parts[1]);
                this.SetComparingToById(parts[2]);
            }
        }

        /// <summary>
        /// The selectors and the condition list must be filled before LoadConditionToControls,
        /// because reloading works by finding items whose values equal the stored ids, and an empty
        /// combo would match nothing.
        /// </summary>
        private void Frm_AddNewFilterCondition_Load(object sender, EventArgs e)
        {
            this.FillAvailableComparingItems();
            this.FillAvailableComparingToItems();
            this.FillAvailableConditions();
            this.LoadConditionToControls();
        }

        /// <summary>
        /// controlID 1 handles the left selector; any other value handles the right one. For the
        /// chosen kind it shows that group and fills its list. Then, only if the kind actually
        /// changed, it hides the group belonging to lastSelectedValue, so re-selecting the same
        /// kind leaves its group visible. Only the left branch moves the lower block, because the
        /// field group there takes two rows and the other groups take one.
        /// </summary>
        private void UpdateControlsVisibility(string lastSelectedValue, int controlID)
        {
            string selectedValue;
            if (controlID == 1)
            {
                selectedValue = ((ExtendedComboBoxItem)this.cmboComparing.SelectedItem).ItemValue;
                // Field kind: both the type row and the name row are shown, and the block below
                // moves down 30 pixels unless the previous kind equals a fixed value. Then the
                // type list and the first category's names are filled.
                if (selectedValue == bv.ajj.tE1kD1vbB(791952941 ^ 792003095))
                {
                    this.lblFieldName.Visible = true;
                    this.lblFieldType.Visible = true;
                    this.cmboFieldType.Visible = true;
                    this.cmboFieldName.Visible = true;
                    if (lastSelectedValue != bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575722778))
                    {
                        this.ShiftControlsDown();
                    }
                    this.FillAvailableFieldsType(this.cmboFieldType, this.cmboFieldName);
                }
                else if (selectedValue == bv.ajj.tE1kD1vbB(~92743403 ^ -92674718))
                {
                    this.lblCustomColumn.Visible = true;
                    this.cmboCustomColumn.Visible = true;
                    this.btnAddNewCustomColumn.Visible = true;
                    // A single-row kind moves the lower block back up 30 pixels when the previous
                    // kind equals a fixed value; the strategy, financial and free branches below
                    // repeat the same check.
                    if (lastSelectedValue == bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994629413))
                    {
                        this.ShiftControlsUp();
                    }
                    this.FillAvailableCustomColumns(this.cmboCustomColumn);
                }
                else if (selectedValue == bv.ajj.tE1kD1vbB(834744009 ^ 834795075))
                {
                    this.lblStrategy.Visible = true;
                    this.cmboStrategy.Visible = true;
                    this.btnAddNewStrategy.Visible = true;
                    if (lastSelectedValue == bv.ajj.tE1kD1vbB(-1982731255 ^ -1982803917))
                    {
                        this.ShiftControlsUp();
                    }
                    this.FillAvailableStrategies(this.cmboStrategy);
                }
                else if (selectedValue == bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097089432))
                {
                    this.lblFinancialColumn.Visible = true;
                    this.cmboFinancialColumn.Visible = true;
                    this.btnAddNewFinancialColumn.Visible = true;
                    if (lastSelectedValue == bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899137305))
                    {
                        this.ShiftControlsUp();
                    }
                    this.FillAvailableFinancialColumns(this.cmboFinancialColumn);
                }
                else if (selectedValue == bv.ajj.tE1kD1vbB(2086189940 ^ 2086242240))
                {
                    this.lblFreeColumn.Visible = true;
                    this.cmboFreeColumn.Visible = true;
                    this.btnAddNewFreeColumn.Visible = true;
                    if (lastSelectedValue == bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819534062))
                    {
                        this.ShiftControlsUp();
                    }
                    this.FillAvailableFreeColumns(this.cmboFreeColumn);
                }

                // The hide step runs after the show step and only when the kind changed, comparing
                // the old value with the selector's current ItemValue.
                if (lastSelectedValue != ((ExtendedComboBoxItem)this.cmboComparing.SelectedItem).ItemValue)
                {
                    if (lastSelectedValue == bv.ajj.tE1kD1vbB(57449470 ^ 57518020))
                    {
                        this.lblFieldType.Visible = false;
                        this.lblFieldName.Visible = false;
                        this.cmboFieldName.Visible = false;
                        this.cmboFieldType.Visible = false;
                    }
                    else if (lastSelectedValue == bv.ajj.tE1kD1vbB(1866453575 ^ 1866395185))
                    {
                        this.lblCustomColumn.Visible = false;
                        this.cmboCustomColumn.Visible = false;
                        this.btnAddNewCustomColumn.Visible = false;
                    }
                    else if (lastSelectedValue == bv.ajj.tE1kD1vbB(955612057 ^ 955533101))
                    {
                        this.lblFreeColumn.Visible = false;
                        this.cmboFreeColumn.Visible = false;
                        this.btnAddNewFreeColumn.Visible = false;
                    }
                    else if (lastSelectedValue == bv.ajj.tE1kD1vbB(766298353 ^ 766251131))
                    {
                        this.lblStrategy.Visible = false;
                        this.cmboStrategy.Visible = false;
                        this.btnAddNewStrategy.Visible = false;
                    }
                    else if (lastSelectedValue == bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17719508))
                    {
                        this.lblFinancialColumn.Visible = false;
                        this.cmboFinancialColumn.Visible = false;
                        this.btnAddNewFinancialColumn.Visible = false;
                    }
                }
                return;
            }

            // Right-hand side: the same show, fill, then hide scheme, with one extra kind for a
            // typed number and no shifting of controls.
            selectedValue = ((ExtendedComboBoxItem)this.cmboComparingTo.SelectedItem).ItemValue;
            if (selectedValue == bv.ajj.tE1kD1vbB(-2063618334 ^ -2063691048))
            {
                this.lblFieldNameTo.Visible = true;
                this.lblFieldTypeTo.Visible = true;
                this.cmboFieldTypeTo.Visible = true;
                this.cmboFieldNameTo.Visible = true;
                this.FillAvailableFieldsType(this.cmboFieldTypeTo, this.cmboFieldNameTo);
            }
            else if (selectedValue == bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18926988))
            {
                this.lblCustomColumnTo.Visible = true;
                this.cmboCustomColumnTo.Visible = true;
                this.btnAddNewCustomColumnTo.Visible = true;
                this.FillAvailableCustomColumns(this.cmboCustomColumnTo);
            }
            else if (selectedValue == bv.ajj.tE1kD1vbB(1367462090 ^ 1367403646))
            {
                this.lblFreeColumnTo.Visible = true;
                this.cmboFreeColumnTo.Visible = true;
                this.btnAddNewFreeColumnTo.Visible = true;
                this.FillAvailableFreeColumns(this.cmboFreeColumnTo);
            }
            else if (selectedValue == bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494303991))
            {
                this.lblStrategyTo.Visible = true;
                this.cmboStrategyTo.Visible = true;
                this.btnAddNewStrategyTo.Visible = true;
                this.FillAvailableStrategies(this.cmboStrategyTo);
            }
            else if (selectedValue == bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424691761))
            {
                this.lblFinancialColumnTo.Visible = true;
                this.cmboFinancialColumnTo.Visible = true;
                this.btnAddNewFinancialColumnTo.Visible = true;
                this.FillAvailableFinancialColumns(this.cmboFinancialColumnTo);
            }
            else if (selectedValue == bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768112706))
            {
                // The number kind fills no list; it only shows txtValue, whose text
                // GetSelectedComparingToID parses when OK is pressed.
                this.txtValue.Visible = true;
                this.lblValue.Visible = true;
            }

            if (lastSelectedValue != ((ExtendedComboBoxItem)this.cmboComparingTo.SelectedItem).ItemValue)
            {
                if (lastSelectedValue == bv.ajj.tE1kD1vbB(896650702 ^ 896594420))
                {
                    this.lblFieldTypeTo.Visible = false;
                    this.lblFieldNameTo.Visible = false;
                    this.cmboFieldNameTo.Visible = false;
                    this.cmboFieldTypeTo.Visible = false;
                }
                else if (lastSelectedValue == bv.ajj.tE1kD1vbB(1714229692 ^ 1714171338))
                {
                    this.lblCustomColumnTo.Visible = false;
                    this.cmboCustomColumnTo.Visible = false;
                    this.btnAddNewCustomColumnTo.Visible = false;
                }
                else if (lastSelectedValue == bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280037459))
                {
                    this.lblFreeColumnTo.Visible = false;
                    this.cmboFreeColumnTo.Visible = false;
                    this.btnAddNewFreeColumnTo.Visible = false;
                }
                else if (lastSelectedValue == bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764969130))
                {
                    this.lblStrategyTo.Visible = false;
                    this.cmboStrategyTo.Visible = false;
                    this.btnAddNewStrategyTo.Visible = false;
                }
                else if (lastSelectedValue == bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251804487))
                {
                    this.lblFinancialColumnTo.Visible = false;
                    this.cmboFinancialColumnTo.Visible = false;
                    this.btnAddNewFinancialColumnTo.Visible = false;
                }
                else if (lastSelectedValue == bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819474020))
                {
                    this.lblValue.Visible = false;
                    this.txtValue.Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds the five left-hand kinds, each with a fixed value as its key and a translated
        /// caption; the order here decides which kind index 0 selects. Selection is set through
        /// SelectedIndex, not through the SelectedIndexWithoutEvetns used by the list fills.
        /// </summary>
        private void FillAvailableComparingItems()
        {
            this.cmboComparing.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408409646), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753156683), 0)));
            this.cmboComparing.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899137365), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567865403), 1)));
            this.cmboComparing.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083898634), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288076403), 2)));
            this.cmboComparing.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805112312), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~1006863667 ^ -1006811516), 25)));
            this.cmboComparing.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(57449470 ^ 57517898), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46032020), 20)));
            this.cmboComparing.SelectedIndex = 0;
        }

        /// <summary>
        /// Six right-hand kinds. SelectedIndex = 5 picks the sixth entry as the initial right-hand
        /// kind, so adding or removing entries changes which kind that index selects.
        /// </summary>
        private void FillAvailableComparingToItems()
        {
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102885802), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624412155), 0)));
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(1415024523 ^ 1414968317), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(50855004 ^ 50774036), 1)));
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(1714229692 ^ 1714276662), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -570976726), 2)));
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-370388556 ^ -370315994), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-655458288 ^ -655377320), 25)));
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097089458), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288076403), 20)));
            this.cmboComparingTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373568051), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1681582116 ^ -1681642604), 3)));
            this.cmboComparingTo.SelectedIndex = 5;
        }

        /// <summary>
        /// Replaces the list with the non-secured strategies. Each item's value is the strategy Id,
        /// and its caption is Caption, fixed text, the interval's CurrentName() and closing fixed
        /// text. A null or empty result returns before clearing, so the old items and selection
        /// remain. Afterwards index 0 is selected without raising the change event, and the combo
        /// is repainted.
        /// </summary>
        private void FillAvailableStrategies(CustomComboBox comboBox)
        {
            List<TechnicalStrategyInfo> strategies = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType.NonSecuredStrategies);
            if (strategies == null || strategies.Count <= 0)
            {
                return;
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.Items.Clear();
            }
            comboBox.SuspendLayout();
            foreach (TechnicalStrategyInfo strategy in strategies)
            {
                comboBox.Items.Add(new ExtendedComboBoxItem(strategy.Id, strategy.Caption + bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817299210) + strategy.StrategyInterval.CurrentName() + bv.ajj.tE1kD1vbB(1190242219 ^ 1190245395)));
            }
            comboBox.ResumeLayout();
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndexWithoutEvetns = 0;
            }
            comboBox.Invalidate();
        }

        /// <summary>
        /// Same replace-and-select-first pattern for non-secured financial columns, using Id as the
        /// value and Caption as the text; an empty list returns before the existing items are
        /// cleared.
        /// </summary>
        private void FillAvailableFinancialColumns(CustomComboBox comboBox)
        {
            List<FinancialColumnInfo> financialColumns = FinancialColumnService.Instance.GetAllFinancialColumns(FinancialColumnsIncludedType.NonSecuredFinancialColumns);
            if (financialColumns.Count <= 0)
            {
                return;
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.Items.Clear();
            }
            comboBox.SuspendLayout();
            foreach (FinancialColumnInfo financialColumn in financialColumns)
            {
                comboBox.Items.Add(new ExtendedComboBoxItem(financialColumn.Id, financialColumn.Caption));
            }
            comboBox.ResumeLayout();
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndexWithoutEvetns = 0;
            }
            comboBox.Invalidate();
        }

        /// <summary>
        /// Same pattern for non-secured custom columns, which arrive as an array; a zero-length
        /// result leaves the combo's current items untouched.
        /// </summary>
        private void FillAvailableCustomColumns(CustomComboBox comboBox)
        {
            CustomColumnInfo[] customColumns = CustomColumnService.Instance.GetAllAvailableCustomColumns(CustomColumnsIncludedType.NonSecuredCustomColumns);
            if (customColumns.Length == 0)
            {
                return;
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.Items.Clear();
            }
            comboBox.SuspendLayout();
            foreach (CustomColumnInfo customColumn in customColumns)
            {
                comboBox.Items.Add(new ExtendedComboBoxItem(customColumn.Id, customColumn.Caption));
            }
            comboBox.ResumeLayout();
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndexWithoutEvetns = 0;
            }
            comboBox.Invalidate();
        }

        /// <summary>
        /// Same pattern for non-secured free columns, keyed by Id with Caption as the text; an
        /// empty list leaves the existing items in place.
        /// </summary>
        private void FillAvailableFreeColumns(CustomComboBox comboBox)
        {
            List<FreeColumnInfo> freeColumns = FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.NonSecuredFreeColumns);
            if (freeColumns.Count == 0)
            {
                return;
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.Items.Clear();
            }
            foreach (FreeColumnInfo freeColumn in freeColumns)
            {
                string id = freeColumn.Id;
                string caption = freeColumn.Caption;
                comboBox.Items.Add(new ExtendedComboBoxItem(id, caption));
            }
            comboBox.ResumeLayout();
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndexWithoutEvetns = 0;
            }
            comboBox.Invalidate();
        }

        /// <summary>
        /// Reloads availableColumns from AvailableColumnsService for the predefined financial
        /// category. It fills the type combo with one entry per non-NONE category, using the
        /// category name as the value and GetCategoryText as the caption; an item is skipped when
        /// Contains reports an equal one already present. Reading Items[0] requires at least one
        /// non-NONE column.
        /// </summary>
        private void FillAvailableFieldsType(CustomComboBox fieldTypeComboBox, CustomComboBox fieldNameComboBox)
        {
            this.availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.CustomColumnDialog, AvailableColumnCategory.PredifinedFinancialColumns);
            // An empty service result returns before clearing, so the type and name lists keep
            // their previous contents while the shared cache is already replaced by the empty
            // array.
            if (this.availableColumns.Length == 0)
            {
                return;
            }
            if (fieldTypeComboBox.Items.Count > 0)
            {
                fieldTypeComboBox.Items.Clear();
            }
            foreach (AvailableColumnInfo column in this.availableColumns)
            {
                if (column.Category != ColumnCategory.NONE)
                {
                    ExtendedComboBoxItem item = new ExtendedComboBoxItem(column.Category.ToString(), AvailableColumnsService.Instance.GetCategoryText(column.Category));
                    if (!fieldTypeComboBox.Items.Contains(item))
                    {
                        fieldTypeComboBox.Items.Add(item);
                    }
                }
            }
            // Selecting without events bypasses the field-type change handler, so the name list
            // for the first category is filled explicitly here.
            fieldTypeComboBox.SelectedIndexWithoutEvetns = 0;
            string categoryName = ((ExtendedComboBoxItem)fieldTypeComboBox.Items[0]).ItemValue;
            this.FillAvailableFieldsNames(categoryName, fieldNameComboBox);
        }

        /// <summary>
        /// Lists the cached columns whose category name equals categoryName, using the column's
        /// Name as the value and Caption as the text, and selects the first one. For example, if
        /// two cached columns match, the combo ends with those two and the first selected.
        /// endUpdate in finally runs on every path, including the early return for an empty cache
        /// and any exception, which is logged and swallowed.
        /// </summary>
        private void FillAvailableFieldsNames(string categoryName, CustomComboBox targetComboBox)
        {
            try
            {
                DrawingUtils.beginUpdate(targetComboBox);
                if (this.availableColumns.Length == 0)
                {
                    return;
                }
                if (targetComboBox.Items.Count > 0)
                {
                    targetComboBox.Items.Clear();
                }
                foreach (AvailableColumnInfo column in this.availableColumns)
                {
                    if (column.Category != ColumnCategory.NONE && column.Category.ToString() == categoryName)
                    {
                        targetComboBox.Items.Add(new ExtendedComboBoxItem(column.Name, column.Caption));
                    }
                }
                targetComboBox.SelectedIndexWithoutEvetns = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            finally
            {
                DrawingUtils.endUpdate(targetComboBox);
            }
        }

        /// <summary>
        /// Reverse lookup used when reloading a saved condition: returns the category name of the
        /// first cached column whose Name equals fieldName, or string.Empty when no column matches.
        /// </summary>
        private string GetCategoryFromFieldName(string fieldName)
        {
            foreach (AvailableColumnInfo column in this.availableColumns)
            {
                if (column.Name == fieldName)
                {
                    return column.Category.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the five condition entries with fixed values and translated captions and
        /// preselects the first one without raising events. These values become the middle part of
        /// Condition, and SetComparingTypeById matches them when reloading.
        /// </summary>
        private void FillAvailableConditions()
        {
            if (this.cmboCondition.Items.Count > 0)
            {
                this.cmboCondition.Items.Clear();
            }
            this.cmboCondition.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246781348), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1163703703 ^ 1163722329), 19)));
            this.cmboCondition.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7997467), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955333909), 20)));
            this.cmboCondition.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424749913), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1415024523 ^ 1415038021), 21)));
            this.cmboCondition.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288118329), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1190242219 ^ 1190259813), 22)));
            this.cmboCondition.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(-655458288 ^ -655433702), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1714229692 ^ 1714248306), 23)));
            this.cmboCondition.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Moves every control from the condition separator through the right-hand rows up by 30
        /// pixels; the left-hand rows and OK and Cancel stay put. It must stay the exact inverse of
        /// ShiftControlsDown, control for control, or repeated kind changes make the layout drift.
        /// Example: cmboCondition at Y 215 after a shift down returns to 185.
        /// </summary>
        private void ShiftControlsUp()
        {
            this.separatorCondition.Top = this.separatorCondition.Location.Y - 30;
            this.lblCondition.Top = this.lblCondition.Location.Y - 30;
            this.cmboCondition.Top = this.cmboCondition.Location.Y - 30;
            this.separatorComparingTo.Top = this.separatorComparingTo.Location.Y - 30;
            this.lblComparingTo.Top = this.lblComparingTo.Location.Y - 30;
            this.cmboComparingTo.Top = this.cmboComparingTo.Location.Y - 30;
            this.lblFieldTypeTo.Top = this.lblFieldTypeTo.Location.Y - 30;
            this.cmboFieldTypeTo.Top = this.cmboFieldTypeTo.Location.Y - 30;
            this.lblFieldNameTo.Top = this.lblFieldNameTo.Location.Y - 30;
            this.cmboFieldNameTo.Top = this.cmboFieldNameTo.Location.Y - 30;
            this.lblCustomColumnTo.Top = this.lblCustomColumnTo.Location.Y - 30;
            this.lblFreeColumnTo.Top = this.lblFreeColumnTo.Location.Y - 30;
            this.cmboCustomColumnTo.Top = this.cmboCustomColumnTo.Location.Y - 30;
            this.cmboFreeColumnTo.Top = this.cmboFreeColumnTo.Location.Y - 30;
            this.btnAddNewCustomColumnTo.Top = this.btnAddNewCustomColumnTo.Location.Y - 30;
            this.btnAddNewFreeColumnTo.Top = this.btnAddNewFreeColumnTo.Location.Y - 30;
            this.lblStrategyTo.Top = this.lblStrategyTo.Location.Y - 30;
            this.lblFinancialColumnTo.Top = this.lblFinancialColumnTo.Location.Y - 30;
            this.cmboStrategyTo.Top = this.cmboStrategyTo.Location.Y - 30;
            this.cmboFinancialColumnTo.Top = this.cmboFinancialColumnTo.Location.Y - 30;
            this.btnAddNewStrategyTo.Top = this.btnAddNewStrategyTo.Location.Y - 30;
            this.btnAddNewFinancialColumnTo.Top = this.btnAddNewFinancialColumnTo.Location.Y - 30;
            this.lblValue.Top = this.lblValue.Location.Y - 30;
            this.txtValue.Top = this.txtValue.Location.Y - 30;
        }

        /// <summary>
        /// Opens room for the second left-hand field row. For example, separatorCondition moves
        /// from 170 to 200, cmboComparingTo from 245 to 275, and txtValue from 287 to 317. Down and
        /// up calls are paired through the previous-kind checks in UpdateControlsVisibility.
        /// </summary>
        private void ShiftControlsDown()
        {
            this.separatorCondition.Top = this.separatorCondition.Location.Y + 30;
            this.lblCondition.Top = this.lblCondition.Location.Y + 30;
            this.cmboCondition.Top = this.cmboCondition.Location.Y + 30;
            this.separatorComparingTo.Top = this.separatorComparingTo.Location.Y + 30;
            this.lblComparingTo.Top = this.lblComparingTo.Location.Y + 30;
            this.cmboComparingTo.Top = this.cmboComparingTo.Location.Y + 30;
            this.lblFieldTypeTo.Top = this.lblFieldTypeTo.Location.Y + 30;
            this.cmboFieldTypeTo.Top = this.cmboFieldTypeTo.Location.Y + 30;
            this.lblFieldNameTo.Top = this.lblFieldNameTo.Location.Y + 30;
            this.cmboFieldNameTo.Top = this.cmboFieldNameTo.Location.Y + 30;
            this.lblCustomColumnTo.Top = this.lblCustomColumnTo.Location.Y + 30;
            this.lblFreeColumnTo.Top = this.lblFreeColumnTo.Location.Y + 30;
            this.cmboCustomColumnTo.Top = this.cmboCustomColumnTo.Location.Y + 30;
            this.cmboFreeColumnTo.Top = this.cmboFreeColumnTo.Location.Y + 30;
            this.btnAddNewCustomColumnTo.Top = this.btnAddNewCustomColumnTo.Location.Y + 30;
            this.btnAddNewFreeColumnTo.Top = this.btnAddNewFreeColumnTo.Location.Y + 30;
            this.lblStrategyTo.Top = this.lblStrategyTo.Location.Y + 30;
            this.lblFinancialColumnTo.Top = this.lblFinancialColumnTo.Location.Y + 30;
            this.cmboStrategyTo.Top = this.cmboStrategyTo.Location.Y + 30;
            this.cmboFinancialColumnTo.Top = this.cmboFinancialColumnTo.Location.Y + 30;
            this.btnAddNewStrategyTo.Top = this.btnAddNewStrategyTo.Location.Y + 30;
            this.btnAddNewFinancialColumnTo.Top = this.btnAddNewFinancialColumnTo.Location.Y + 30;
            this.lblValue.Top = this.lblValue.Location.Y + 30;
            this.txtValue.Top = this.txtValue.Location.Y + 30;
        }

        /// <summary>
        /// Selects the first item whose ItemValue equals id by ordinal comparison, then stops; with
        /// no match, the current selection stays. The foreach casts every item to
        /// ExtendedComboBoxItem. Unlike the fills' SelectedIndexWithoutEvetns, this assigns
        /// SelectedItem directly.
        /// </summary>
        private void SetComboBoxSelectedItem(CustomComboBox tmpComboBox, string id)
        {
            foreach (ExtendedComboBoxItem current in tmpComboBox.Items)
            {
                if (string.Equals(current.ItemValue, id))
                {
                    tmpComboBox.SelectedItem = current;
                    break;
                }
            }
        }

        /// <summary>
        /// Maps the left kind to the combo that holds the operand and returns that item's
        /// ItemValue. It returns null when the list has no selection or the kind matches none of
        /// the fixed values, and BtnOk_Click treats null or empty as a missing operand. The field
        /// kind returns cmboFieldName's selection directly, so an item must be selected there.
        /// </summary>
        private string GetSelectedComparingID(CustomComboBox customCombo)
        {
            string selectedItemValue = ((ExtendedComboBoxItem)customCombo.SelectedItem).ItemValue;
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089904349))
            {
                return ((ExtendedComboBoxItem)this.cmboFieldName.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(592191197 ^ 592257707))
            {
                if (this.cmboCustomColumn.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboCustomColumn.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035405175))
            {
                if (this.cmboFreeColumn.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboFreeColumn.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525559326))
            {
                if (this.cmboStrategy.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboStrategy.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266229742))
            {
                if (this.cmboFinancialColumn.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboFinancialColumn.SelectedItem).ItemValue;
            }
            return null;
        }

        /// <summary>
        /// Right-hand counterpart with one more kind. For the number kind, the text is parsed with
        /// ConversionUtils.TryParseDouble and returned re-formatted by ConversionUtils.ToString, so
        /// the stored operand comes from the parsed double rather than the raw input. Text that
        /// fails to parse yields null, and OK then shows the right-side error.
        /// </summary>
        private string GetSelectedComparingToID(CustomComboBox customCombo)
        {
            double parsedValue = 0;
            string selectedItemValue = ((ExtendedComboBoxItem)customCombo.SelectedItem).ItemValue;
            if (selectedItemValue == bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072461466))
            {
                return ((ExtendedComboBoxItem)this.cmboFieldNameTo.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19783884))
            {
                if (this.cmboCustomColumnTo.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboCustomColumnTo.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571051288))
            {
                if (this.cmboStrategyTo.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboStrategyTo.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225795832))
            {
                if (this.cmboFinancialColumnTo.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboFinancialColumnTo.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955426415))
            {
                if (this.cmboFreeColumnTo.SelectedItem == null)
                {
                    return null;
                }
                return ((ExtendedComboBoxItem)this.cmboFreeColumnTo.SelectedItem).ItemValue;
            }
            if (selectedItemValue == bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035345271))
            {
                if (!ConversionUtils.TryParseDouble(ConversionUtils.ToString(this.txtValue.Text), out parsedValue))
                {
                    return null;
                }
                return ConversionUtils.ToString(parsedValue);
            }
            return null;
        }

        private void SetComparingToById(string comparingTo)
        {
            if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(comparingTo))
            {
                this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(-1409005705 ^ -1408983043));
                this.SetComboBoxSelectedItem(this.cmboStrategyTo, comparingTo);
                return;
            }
            if (FinancialColumnService.Instance.IsFinancialColumn(comparingTo) && !FinancialColumnService.Instance.IsDefaultFinancialColumn(comparingTo))
            {
                this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(-553394129 ^ -553460547));
                this.SetComboBoxSelectedItem(this.cmboFinancialColumnTo, comparingTo);
                return;
            }
            if (CustomColumnService.Instance.IsCustomColumn(comparingTo))
            {
                this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(1390301532 ^ 1390374186));
                this.SetComboBoxSelectedItem(this.cmboCustomColumnTo, comparingTo);
                return;
            }
            if (FreeColumnsService.Instance.IsFreeColumn(comparingTo))
            {
                this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(-1681582116 ^ -1681642648));
                this.SetComboBoxSelectedItem(this.cmboFreeColumnTo, comparingTo);
                return;
            }
            if (ConversionUtils.IsNumeric(comparingTo))
            {
                this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(~-688718323 ^ 688720710));
                this.txtValue.Text = ConversionUtils.ToString(ConversionUtils.ToDouble(comparingTo));
                return;
            }
            // Fallback: anything else is treated as a field name, and its category is looked up in
            // availableColumns so the type combo can be set before the name.
            this.SetComboBoxSelectedItem(this.cmboComparingTo, bv.ajj.tE1kD1vbB(-1982731255 ^ -1982803917));
            this.SetComboBoxSelectedItem(this.cmboFieldTypeTo, this.GetCategoryFromFieldName(comparingTo));
            this.SetComboBoxSelectedItem(this.cmboFieldNameTo, comparingTo);
        }

        /// <summary>
        /// Selects the condition entry whose value equals comparingType through SelectedIndex; an
        /// unknown value leaves the first entry that FillAvailableConditions preselected.
        /// </summary>
        private void SetComparingTypeById(string comparingType)
        {
            foreach (ExtendedComboBoxItem current in this.cmboCondition.Items)
            {
                if (current.ItemValue == comparingType)
                {
                    this.cmboCondition.SelectedIndex = this.cmboCondition.Items.IndexOf(current);
                    break;
                }
            }
        }

        /// <summary>
        /// Left-hand counterpart of SetComparingToById, with the same test order but no numeric
        /// case: an id that is not a strategy, a non-default financial column, a custom column or a
        /// free column is treated as a field name.
        /// </summary>
        private void SetComparerById(string comparer)
        {
            if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(comparer))
            {
                this.SetComboBoxSelectedItem(this.cmboComparing, bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765393246));
                this.SetComboBoxSelectedItem(this.cmboStrategy, comparer);
                return;
            }
            if (FinancialColumnService.Instance.IsFinancialColumn(comparer) && !FinancialColumnService.Instance.IsDefaultFinancialColumn(comparer))
            {
                this.SetComboBoxSelectedItem(this.cmboComparing, bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169315126));
                this.SetComboBoxSelectedItem(this.cmboFinancialColumn, comparer);
                return;
            }
            if (CustomColumnService.Instance.IsCustomColumn(comparer))
            {
                this.SetComboBoxSelectedItem(this.cmboComparing, bv.ajj.tE1kD1vbB(50855004 ^ 50774058));
                this.SetComboBoxSelectedItem(this.cmboCustomColumn, comparer);
                return;
            }
            if (FreeColumnsService.Instance.IsFreeColumn(comparer))
            {
                this.SetComboBoxSelectedItem(this.cmboComparing, bv.ajj.tE1kD1vbB(1866453575 ^ 1866395379));
                this.SetComboBoxSelectedItem(this.cmboFreeColumn, comparer);
                return;
            }
            this.SetComboBoxSelectedItem(this.cmboComparing, bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24509816));
            // GetCategoryFromFieldName reads availableColumns, which is assigned only in
            // FillAvailableFieldsType, so the category lookup can succeed only after a field kind
            // has been filled.
            this.SetComboBoxSelectedItem(this.cmboFieldType, this.GetCategoryFromFieldName(comparer));
            this.SetComboBoxSelectedItem(this.cmboFieldName, comparer);
        }

        /// <summary>
        /// Disposes the components container when disposing and the container exists, then passes
        /// disposal on to the base form.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only form-level properties: the fixed 460 by 410 size with matching minimum and
        /// maximum, the hidden icon and box buttons, and the Load hook that fills the selectors and
        /// reloads Condition. Child controls come from InitDesigner instead.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.Load += new System.EventHandler(this.Frm_AddNewFilterCondition_Load);
            this.Text = bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473196754);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximumSize = new System.Drawing.Size(460, 410);
            this.MinimumSize = new System.Drawing.Size(460, 410);
            this.ClientSize = new System.Drawing.Size(460, 410);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = bv.ajj.tE1kD1vbB(1017330724 ^ 1017250024);
            this.ShowIcon = false;
            this.Text = bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326114541);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
