/*
 * Builds a modal dialog where the user picks a financial indicator by category, indicator and
 * reporting range, then chooses which data point to use: the last one, one a number of periods
 * back, or a specific year and, for quarterly ranges, a quarter. The three main combos form a
 * cascade. A category change refills the indicator list, and an indicator change refills the range
 * list from that indicator's available ranges. The constructor fills every list before restoring a
 * previous choice, because the restore looks values up in those lists. Pressing OK builds a fresh
 * parameter object from the controls and exposes it through SelectedFinancialIndicator; Cancel
 * leaves that property unset.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.FinancialColumn
{
    public class AddFinancialIndicatorDialog : CustomDialogBox
    {
        #region -= Fields =-
        /// <summary>
        /// Stays null until OK is pressed, so callers should only read SelectedFinancialIndicator
        /// after a DialogResult of OK.
        /// </summary>
        private FinancialIndicatorInfo _selectedFinancialIndicatorInfo;
        private CustomLabel lblCategory;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboCategory;
        private CustomLabel lblIndicator;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboIndicator;
        private CustomLabel lblRange;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboRange;
        internal CustomLabel lblPointType;
        private CustomRadioButton radLastPoint;
        private CustomRadioButton radHistoricalPoint;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboHistoricalPointTimeDelay;
        private CustomRadioButton radSpecificPoint;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboSpecificPointYear;
        private CustomLabel lblQuarter;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboSpecificPointQuarter;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        private System.ComponentModel.IContainer components;
        #endregion

        #region -= Properties =-
        /// <summary>
        /// Converts the selected category item's string value back to the enum. FillCategories
        /// stores each value with ConversionUtils.ToString, so this parse works only if that text
        /// is a name or number Enum.Parse accepts. It throws when nothing is selected.
        /// </summary>
        private FinancialStatementReportType SelectedCategory
        {
            get => (FinancialStatementReportType)Enum.Parse(typeof(FinancialStatementReportType), ((ExtendedComboBoxItem)cmboCategory.SelectedItem).ItemValue);
        }

        /// <summary>
        /// Set only by btnOK_Click, and the setter is private, so the dialog is the only writer.
        /// </summary>
        public FinancialIndicatorInfo SelectedFinancialIndicator
        {
            get => _selectedFinancialIndicatorInfo;
            private set => _selectedFinancialIndicatorInfo = value;
        }

        /// <summary>
        /// Returns the indicator ID kept as the item value by FillIndicators. FillRanges and
        /// btnOK_Click use it to look the indicator up in the service.
        /// </summary>
        private string SelectedIndicatorId
        {
            get => ((ExtendedComboBoxItem)cmboIndicator.SelectedItem).ItemValue;
        }

        /// <summary>
        /// Parsed the same way as SelectedCategory. cmboRange_SelectedIndexChanged reads it to
        /// decide whether the quarter controls are shown.
        /// </summary>
        private CompanyFinancialStatementRange SelectedRange
        {
            get => (CompanyFinancialStatementRange)Enum.Parse(typeof(CompanyFinancialStatementRange), ((ExtendedComboBoxItem)cmboRange.SelectedItem).ItemValue);
        }
        #endregion

        #region -= Constructors =-
        /// <summary>
        /// The order matters. InitializeComponent sets the client size that InitDesigner uses to
        /// place the buttons. The Fill methods must populate the combos before SetSelectedIndicator
        /// searches them. Text is assigned before UpdateLayout, so any mirroring works on the final
        /// captions.
        /// </summary>
        public AddFinancialIndicatorDialog(FinancialIndicatorInfo selectedFinancialIndicatorInfo)
        {
            InitializeComponent();
            InitDesigner();
            // Selecting index 0 inside FillCategories fires the category handler wired in
            // InitDesigner. That handler fills the indicators, whose selection in turn fills the
            // ranges, so all three lists are populated by this single call.
            FillCategories();
            FillHistoricalValues();
            FillYears();
            FillQuarters();
            // A null argument leaves the defaults in place: first category, indicator and range,
            // with the Last point option checked.
            SetSelectedIndicator(selectedFinancialIndicatorInfo);
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }
        #endregion

        #region -= Methods =-
        /// <summary>
        /// Creates every child control by hand and lays them out relative to one another. Each
        /// combo sits 25 px right of its label and 5 px higher, and each row sits 22 px below the
        /// previous one. For example, lblCategory at (15, 50) with width 100 gives cmboCategory a
        /// position of (140, 45), and lblIndicator's top becomes 68 + 22 = 90.
        /// </summary>
        private void InitDesigner()
        {
            lblCategory = new CustomLabel();
            cmboCategory = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            lblIndicator = new CustomLabel();
            cmboIndicator = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            lblRange = new CustomLabel();
            cmboRange = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            lblPointType = new CustomLabel();
            radLastPoint = new CustomRadioButton();
            radHistoricalPoint = new CustomRadioButton();
            cmboHistoricalPointTimeDelay = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            radSpecificPoint = new CustomRadioButton();
            cmboSpecificPointYear = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            lblQuarter = new CustomLabel();
            cmboSpecificPointQuarter = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            btnOK = new CustomButton();
            btnCancel = new CustomButton();
            SuspendLayout();

            // lblCategory
            lblCategory.AutoSize = false;
            lblCategory.BackColor = Color.Transparent;
            lblCategory.Location = new Point(15, 50);
            lblCategory.Size = new Size(100, 18);
            lblCategory.NonResizableFont = true;

            // cmboCategory
            cmboCategory.BackColor = Color.Transparent;
            cmboCategory.Location = new Point(lblCategory.Right + 25, lblCategory.Top - 5);
            // Starts with no selection. Setting SelectedIndex to 0 in FillCategories is then a
            // real change, and that change drives the cascade.
            cmboCategory.SelectedIndex = -1;
            cmboCategory.SelectedItem = null;
            cmboCategory.Size = new Size(250, 26);
            cmboCategory.TabIndex = 0;
            cmboCategory.NonResizableFont = true;
            // Wires the first link of the cascade: a new category rebuilds the indicator list.
            cmboCategory.ComboBox_SelectedIndexChanged += cmboCategory_SelectedIndexChanged;

            // lblIndicator
            lblIndicator.AutoSize = false;
            lblIndicator.BackColor = Color.Transparent;
            lblIndicator.Location = new Point(lblCategory.Left, lblCategory.Bottom + 22);
            lblIndicator.Size = lblCategory.Size;
            lblIndicator.NonResizableFont = true;

            // cmboIndicator
            cmboIndicator.BackColor = Color.Transparent;
            cmboIndicator.Location = new Point(cmboCategory.Left, lblIndicator.Top - 5);
            cmboIndicator.SelectedIndex = -1;
            cmboIndicator.SelectedItem = null;
            cmboIndicator.Size = cmboCategory.Size;
            cmboIndicator.TabIndex = 1;
            cmboIndicator.NonResizableFont = true;
            // The second link: a new indicator rebuilds the range list.
            cmboIndicator.ComboBox_SelectedIndexChanged += cmboIndicator_SelectedIndexChanged;

            // lblRange
            lblRange.AutoSize = false;
            lblRange.BackColor = Color.Transparent;
            lblRange.Location = new Point(lblCategory.Left, lblIndicator.Bottom + 22);
            lblRange.Size = lblCategory.Size;
            lblRange.NonResizableFont = true;

            // cmboRange
            cmboRange.BackColor = Color.Transparent;
            cmboRange.Location = new Point(cmboCategory.Left, lblRange.Top - 5);
            cmboRange.SelectedIndex = -1;
            cmboRange.SelectedItem = null;
            cmboRange.Size = cmboCategory.Size;
            cmboRange.TabIndex = 2;
            cmboRange.NonResizableFont = true;
            // The third link only toggles the quarter controls; nothing depends on the range list
            // beyond that.
            cmboRange.ComboBox_SelectedIndexChanged += cmboRange_SelectedIndexChanged;

            // lblPointType
            lblPointType.AutoSize = false;
            lblPointType.Size = new Size(160, 21);
            lblPointType.Location = new Point(lblCategory.Left, lblRange.Bottom + 22);
            lblPointType.TabStop = false;
            lblPointType.NonResizableFont = true;

            // radLastPoint
            radLastPoint.BackColor = Color.Transparent;
            // The radio buttons are indented to x = 40 so they read as options under the
            // point-type label.
            radLastPoint.Location = new Point(40, lblPointType.Bottom + 10);
            radLastPoint.Size = new Size(lblCategory.Width, 22);
            radLastPoint.UseVisualStyleBackColor = true;
            radLastPoint.NonResizableFont = true;
            radLastPoint.Checked = true;
            // All three radio buttons share one Click handler, which re-syncs the enabled state of
            // their companion combos. Setting Checked in code does not go through Click, so
            // SetSelectedIndicator syncs those states itself.
            radLastPoint.Click += RadionButtonCheckChanged;

            // radHistoricalPoint
            radHistoricalPoint.BackColor = Color.Transparent;
            radHistoricalPoint.Location = new Point(radLastPoint.Left, radLastPoint.Bottom + 10);
            radHistoricalPoint.Size = new Size(120, 22);
            radHistoricalPoint.UseVisualStyleBackColor = true;
            radHistoricalPoint.NonResizableFont = true;
            radHistoricalPoint.Checked = false;
            radHistoricalPoint.Click += RadionButtonCheckChanged;

            // cmboHistoricalPointTimeDelay
            cmboHistoricalPointTimeDelay.BackColor = Color.Transparent;
            cmboHistoricalPointTimeDelay.Location = new Point(radHistoricalPoint.Right + 5, radHistoricalPoint.Top - 3);
            cmboHistoricalPointTimeDelay.SelectedIndex = -1;
            cmboHistoricalPointTimeDelay.SelectedItem = null;
            cmboHistoricalPointTimeDelay.Size = new Size(225, 26);
            cmboHistoricalPointTimeDelay.TabIndex = 2;
            cmboHistoricalPointTimeDelay.NonResizableFont = true;
            // Disabled at start because Last point is the default choice; it becomes enabled only
            // while the Historical option is checked.
            cmboHistoricalPointTimeDelay.Enabled = false;

            // radSpecificPoint
            radSpecificPoint.BackColor = Color.Transparent;
            radSpecificPoint.Location = new Point(radLastPoint.Left, radHistoricalPoint.Bottom + 10);
            radSpecificPoint.Size = new Size(120, 22);
            radSpecificPoint.UseVisualStyleBackColor = true;
            radSpecificPoint.NonResizableFont = true;
            radSpecificPoint.Checked = false;
            radSpecificPoint.Click += RadionButtonCheckChanged;

            // cmboSpecificPointYear
            cmboSpecificPointYear.BackColor = Color.Transparent;
            cmboSpecificPointYear.Location = new Point(radSpecificPoint.Right + 5, radSpecificPoint.Top - 3);
            cmboSpecificPointYear.SelectedIndex = -1;
            cmboSpecificPointYear.SelectedItem = null;
            cmboSpecificPointYear.Size = new Size(80, 26);
            cmboSpecificPointYear.TabIndex = 2;
            cmboSpecificPointYear.NonResizableFont = true;
            cmboSpecificPointYear.Enabled = false;

            // lblQuarter
            lblQuarter.AutoSize = false;
            lblQuarter.BackColor = Color.Transparent;
            // Placed on the same row as the year combo, to its right. It stays hidden until a
            // quarterly range is selected.
            lblQuarter.Location = new Point(cmboSpecificPointYear.Right + 10, radSpecificPoint.Top + 1);
            lblQuarter.Size = new Size(50, 18);
            lblQuarter.NonResizableFont = true;
            // Visible is controlled by the range selection, while MarkAsDisabled follows the
            // Specific radio button. These are two independent switches.
            lblQuarter.Visible = false;
            lblQuarter.MarkAsDisabled = true;
            lblQuarter.TextAlign = ContentAlignment.TopCenter;

            // cmboSpecificPointQuarter
            cmboSpecificPointQuarter.BackColor = Color.Transparent;
            cmboSpecificPointQuarter.Location = new Point(lblQuarter.Right + 5, cmboSpecificPointYear.Top);
            cmboSpecificPointQuarter.SelectedIndex = -1;
            cmboSpecificPointQuarter.SelectedItem = null;
            cmboSpecificPointQuarter.Size = new Size(80, 26);
            cmboSpecificPointQuarter.TabIndex = 2;
            cmboSpecificPointQuarter.NonResizableFont = true;
            cmboSpecificPointQuarter.Visible = false;
            cmboSpecificPointQuarter.Enabled = false;

            // btnCancel
            btnCancel.Text = "Cancel";
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            // Anchored to the dialog's bottom-right corner using the size set earlier by
            // InitializeComponent. If this runs before that size is set, the button lands in the
            // wrong place.
            btnCancel.Location = new Point(Width - 16 - btnCancel.Width, Height - btnCancel.Height - 11);
            btnCancel.TabIndex = 4;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += btnCancel_Click;

            // btnOK
            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 22);
            // OK is placed 10 px to the left of Cancel, on the same row.
            btnOK.Location = new Point(btnCancel.Left - 10 - btnOK.Width, btnCancel.Top);
            btnOK.TabIndex = 3;
            btnOK.NonResizableFont = true;
            btnOK.Click += btnOK_Click;

            // AddFinancialIndicatorDialog
            Controls.Add(lblCategory);
            Controls.Add(cmboCategory);
            Controls.Add(lblIndicator);
            Controls.Add(cmboIndicator);
            Controls.Add(lblRange);
            Controls.Add(cmboRange);
            Controls.Add(lblPointType);
            Controls.Add(radLastPoint);
            Controls.Add(radHistoricalPoint);
            Controls.Add(cmboHistoricalPointTimeDelay);
            Controls.Add(radSpecificPoint);
            Controls.Add(cmboSpecificPointYear);
            Controls.Add(lblQuarter);
            Controls.Add(cmboSpecificPointQuarter);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            // Controls are added inside the Suspend/ResumeLayout pair so the layout is computed
            // once, after all of them are present.
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only the Arabic UI switches the form to right-to-left; any other language leaves the
        /// default direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// For the Arabic UI, copies the current child controls into an array and passes it to
        /// ControlMirroringUtils to flip the hand-placed layout. It runs last in the constructor,
        /// after the controls and their text exist.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            Control[] controlsArray = new Control[Controls.Count];
            Controls.CopyTo(controlsArray, 0);
            ControlMirroringUtils.MirrorControls(controlsArray, false, false);
        }

        private void SetControlsText()
        {
            // Each caption is looked up by its key and an index. The literal "OK" and "Cancel" set
            // in InitDesigner are overwritten here.
            TitleText = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Title", 0);
            lblCategory.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Category label caption:", 1);
            lblIndicator.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Indicator label caption:", 2);
            lblRange.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Range label caption:", 3);
            lblPointType.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Point Type label caption:", 14);
            radLastPoint.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Last Point Type radio button caption:", 4);
            radHistoricalPoint.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Historical Point Type radio button caption:", 5);
            radSpecificPoint.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Specific Point Type radio button caption:", 6);
            lblQuarter.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Specific Point Type Quarter label caption:", 7);
            btnOK.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form OK button caption:", 8);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Cancel button caption:", 9);
        }

        /// <summary>
        /// Restores a previous choice into the controls. Each step depends on the one before it,
        /// because selecting a category or indicator refills the next combo. If the indicator ID or
        /// the stored range is not found in its list, the method stops early, and the remaining
        /// controls keep the defaults from the fill methods.
        /// </summary>
        private void SetSelectedIndicator(FinancialIndicatorInfo selectedFinancialIndicatorInfo)
        {
            if (selectedFinancialIndicatorInfo == null)
            {
                return;
            }

            // Select Category
            FinancialStatementReportType category = selectedFinancialIndicatorInfo.Category;

            // These indexes must follow the insertion order in FillCategories: BalanceSheet 0,
            // CashFlow 1, IncomeStatement 2, RatioStatement 3. A category that matches no case
            // leaves the current selection unchanged.
            switch (category)
            {
                case FinancialStatementReportType.BalanceSheet:
                    cmboCategory.SelectedIndex = 0;
                    break;

                case FinancialStatementReportType.IncomeStatement:
                    cmboCategory.SelectedIndex = 2;
                    break;

                case FinancialStatementReportType.CashFlow:
                    cmboCategory.SelectedIndex = 1;
                    break;

                case FinancialStatementReportType.RatioStatement:
                    cmboCategory.SelectedIndex = 3;
                    break;
            }

            // Select Indicator
            bool indicatorSelected = false;
            // Searches the indicator list that was just rebuilt for the new category, matching on
            // the ID stored as each item's value.
            for (int indicatorIndex = 0; indicatorIndex < cmboIndicator.Items.Count; indicatorIndex++)
            {
                if (((ExtendedComboBoxItem)cmboIndicator.Items[indicatorIndex]).ItemValue != selectedFinancialIndicatorInfo.ID)
                {
                    continue;
                }

                cmboIndicator.SelectedIndex = indicatorIndex;
                indicatorSelected = true;
                break;
            }

            if (indicatorSelected == false)
            {
                return;
            }

            if (selectedFinancialIndicatorInfo.SelectedParameters == null)
            {
                return;
            }

            // Select Range
            string seletedRangeString = ConversionUtils.ToString(selectedFinancialIndicatorInfo.SelectedParameters.Range);

            bool rangSelected = false;
            for (int rangeIndex = 0; rangeIndex < cmboRange.Items.Count; rangeIndex++)
            {
                if (((ExtendedComboBoxItem)cmboRange.Items[rangeIndex]).ItemValue != seletedRangeString)
                {
                    continue;
                }

                cmboRange.SelectedIndex = rangeIndex;
                rangSelected = true;
                break;
            }

            if (rangSelected == false)
            {
                return;
            }

            // Select Point Type
            switch (selectedFinancialIndicatorInfo.SelectedParameters.Point.Type)
            {
                case SelectedFinancialIndicatorPointParameterType.Last:
                    radLastPoint.Checked = true;
                    break;

                case SelectedFinancialIndicatorPointParameterType.Historical:
                    radHistoricalPoint.Checked = true;
                    SelectedFinancialIndicatorHistoricalPointParameter historicalParameter = (SelectedFinancialIndicatorHistoricalPointParameter)selectedFinancialIndicatorInfo.SelectedParameters.Point;
                    // Reverses the mapping in btnOK_Click, where the delay is the selected index
                    // plus 1. A stored delay of 3 therefore selects index 2, the item with value
                    // "3".
                    cmboHistoricalPointTimeDelay.SelectedIndex = historicalParameter.CandleDelay - 1;
                    break;

                case SelectedFinancialIndicatorPointParameterType.Specific:
                    radSpecificPoint.Checked = true;
                    SelectedFinancialIndicatorSpecificPointParameter specificParameter = (SelectedFinancialIndicatorSpecificPointParameter)selectedFinancialIndicatorInfo.SelectedParameters.Point;

                    string selectedYear = ConversionUtils.ToString(specificParameter.Year);
                    // Years are matched as text. If the stored year is outside the 25-year list,
                    // the year combo keeps the selection set by FillYears.
                    for (int yearIndex = 0; yearIndex < cmboSpecificPointYear.Items.Count; yearIndex++)
                    {
                        if (((ExtendedComboBoxItem)cmboSpecificPointYear.Items[yearIndex]).ItemValue != selectedYear)
                        {
                            continue;
                        }

                        cmboSpecificPointYear.SelectedIndex = yearIndex;
                        break;
                    }

                    if (selectedFinancialIndicatorInfo.SelectedParameters.Range == CompanyFinancialStatementRange.Quarterly)
                    {
                        // Quarter is stored as the zero-based combo index written by btnOK_Click,
                        // so it is used directly as the index: 0 selects the first quarter item.
                        cmboSpecificPointQuarter.SelectedIndex = specificParameter.Quarter;
                    }

                    break;
            }

            // The radio handler runs only on Click, so the companion controls are brought in line
            // with the restored radio state here.
            cmboHistoricalPointTimeDelay.Enabled = radHistoricalPoint.Checked;
            cmboSpecificPointYear.Enabled = radSpecificPoint.Checked;
            lblQuarter.MarkAsDisabled = !radSpecificPoint.Checked;
            cmboSpecificPointQuarter.Enabled = radSpecificPoint.Checked;
        }

        /// <summary>
        /// The insertion order here is the index order that SetSelectedIndicator relies on. Each
        /// item keeps the enum value as text for SelectedCategory to parse back.
        /// </summary>
        private void FillCategories()
        {
            cmboCategory.Items.Clear();

            cmboCategory.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(FinancialStatementReportType.BalanceSheet), FinancialIndicatorsService.Instance.TranslateFinancialIndicatorCategory(FinancialStatementReportType.BalanceSheet)));
            cmboCategory.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(FinancialStatementReportType.CashFlow), FinancialIndicatorsService.Instance.TranslateFinancialIndicatorCategory(FinancialStatementReportType.CashFlow)));
            cmboCategory.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(FinancialStatementReportType.IncomeStatement), FinancialIndicatorsService.Instance.TranslateFinancialIndicatorCategory(FinancialStatementReportType.IncomeStatement)));
            cmboCategory.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(FinancialStatementReportType.RatioStatement), FinancialIndicatorsService.Instance.TranslateFinancialIndicatorCategory(FinancialStatementReportType.RatioStatement)));
            cmboCategory.SelectedIndex = 0;
        }

        /// <summary>
        /// Asks the indicator service for the indicators of the current category and stores each ID
        /// as the item value and its description as the display text. Resetting to index 0 then
        /// triggers FillRanges through the indicator handler.
        /// </summary>
        private void FillIndicators()
        {
            cmboIndicator.Items.Clear();

            FinancialStatementReportType selectedCategory = SelectedCategory;

            foreach (FinancialIndicatorInfo finIndicatorInfo in FinancialIndicatorsService.Instance.GetAllFinancialIndicatorsByCategory(selectedCategory))
            {
                cmboIndicator.Items.Add(new ExtendedComboBoxItem(finIndicatorInfo.ID, finIndicatorInfo.Description));
            }

            cmboIndicator.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists only the ranges the current indicator reports as available. Selecting the first
        /// one fires the range handler, which shows or hides the quarter controls.
        /// </summary>
        private void FillRanges()
        {
            cmboRange.Items.Clear();

            string selectedIndicatorId = SelectedIndicatorId;

            foreach (CompanyFinancialStatementRange item in FinancialIndicatorsService.Instance.GetFinancialIndicatorByID(selectedIndicatorId).AvailableRanges)
            {
                cmboRange.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(item), FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(item, false)));
            }

            cmboRange.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds 25 entries with values "1" to "25". The first two use their own translated
        /// labels; the rest format their number into a shared label. Item n sits at index n - 1,
        /// which the OK handler and the restore code both depend on.
        /// </summary>
        private void FillHistoricalValues()
        {
            cmboHistoricalPointTimeDelay.Items.Add(new ExtendedComboBoxItem("1", TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Historical Point Type time label:", 9)));
            cmboHistoricalPointTimeDelay.Items.Add(new ExtendedComboBoxItem("2", TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Historical Point Type times label:", 10)));

            // The loop covers 3 through 25; together with the two fixed items that makes 25
            // entries.
            for (int dropDownHistoricalValue = 3; dropDownHistoricalValue < 26; dropDownHistoricalValue++)
            {
                cmboHistoricalPointTimeDelay.Items.Add(new ExtendedComboBoxItem($"{dropDownHistoricalValue}", string.Format(TcTextTranslation.ArabizingFormText("Add Financial Indicator Form Historical Point Type times label:", 11), $"{dropDownHistoricalValue}")));
            }

            cmboHistoricalPointTimeDelay.SelectedIndex = 0;
        }

        private void FillYears()
        {
            cmboSpecificPointYear.Items.Clear();

            int currentYear;
            // Uses the server's date rather than the local clock, so the year list follows the
            // session's server.
            DateTime currentServerDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            currentYear = currentServerDate.Year;

            // Lists 25 years, newest first. For a server year Y the items are Y, Y-1, ..., Y-24,
            // so index 0 is always the current year.
            for (int dropDownYearValue = 0; dropDownYearValue < 25; dropDownYearValue++)
            {
                AddYear(currentYear - dropDownYearValue);
            }

            cmboSpecificPointYear.SelectedIndex = 0;
        }

        /// <summary>
        /// The year serves as both the stored value and the display text, which lets
        /// SetSelectedIndicator and btnOK_Click use the same string for lookup and parsing.
        /// </summary>
        private void AddYear(int year)
        {
            cmboSpecificPointYear.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(year), ConversionUtils.ToString(year)));
        }

        /// <summary>
        /// The item values are 1 to 4, but the OK handler stores the zero-based index instead of
        /// these values.
        /// </summary>
        private void FillQuarters()
        {
            cmboSpecificPointQuarter.Items.Clear();

            cmboSpecificPointQuarter.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(1), TcTextTranslation.ArabizingFormText("Finanical Data Chart Series Value Specific Quarter Book Type Arabic Header", 10)));
            cmboSpecificPointQuarter.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(2), TcTextTranslation.ArabizingFormText("Finanical Data Chart Series Value Specific Quarter Book Type Arabic Header", 11)));
            cmboSpecificPointQuarter.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(3), TcTextTranslation.ArabizingFormText("Finanical Data Chart Series Value Specific Quarter Book Type Arabic Header", 12)));
            cmboSpecificPointQuarter.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(4), TcTextTranslation.ArabizingFormText("Finanical Data Chart Series Value Specific Quarter Book Type Arabic Header", 13)));

            cmboSpecificPointQuarter.SelectedIndex = 0;
        }

        /// <summary>
        /// The category cascade step; replacing the indicator list also rebuilds the ranges through
        /// the next handler.
        /// </summary>
        private void cmboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillIndicators();
        }

        private void cmboIndicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillRanges();
        }

        /// <summary>
        /// The quarter label and combo are shown only for the quarterly range. Their enabled state
        /// is handled separately by the radio buttons.
        /// </summary>
        private void cmboRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool SelectedRangeIsQuarter = (SelectedRange == CompanyFinancialStatementRange.Quarterly);

            lblQuarter.Visible = SelectedRangeIsQuarter;
            cmboSpecificPointQuarter.Visible = SelectedRangeIsQuarter;
        }

        /// <summary>
        /// Exactly one companion control set is enabled at a time: the delay combo for Historical,
        /// and the year and quarter controls for Specific. With Last checked, all of them are
        /// disabled.
        /// </summary>
        private void RadionButtonCheckChanged(object sender, EventArgs e)
        {
            cmboHistoricalPointTimeDelay.Enabled = radHistoricalPoint.Checked;
            cmboSpecificPointYear.Enabled = radSpecificPoint.Checked;
            lblQuarter.MarkAsDisabled = !radSpecificPoint.Checked;
            cmboSpecificPointQuarter.Enabled = radSpecificPoint.Checked;
        }

        /// <summary>
        /// Fetches the indicator by its ID and attaches a new parameter object to it, replacing any
        /// earlier parameters on the returned instance. The point parameter type is chosen from
        /// whichever radio button is checked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedFinancialIndicator = FinancialIndicatorsService.Instance.GetFinancialIndicatorByID(SelectedIndicatorId);
            SelectedFinancialIndicator.SelectedParameters = new SelectedFinancialIndicatorParameters();
            SelectedFinancialIndicator.SelectedParameters.Range = SelectedRange;

            if (radLastPoint.Checked)
            {
                SelectedFinancialIndicator.SelectedParameters.Point = new SelectedFinancialIndicatorLastPointParameter();
            }
            else if (radHistoricalPoint.Checked)
            {
                SelectedFinancialIndicatorHistoricalPointParameter historicalParameter = new SelectedFinancialIndicatorHistoricalPointParameter();
                // Converts the zero-based index to a delay count: index 0 becomes 1 and index 24
                // becomes 25.
                historicalParameter.CandleDelay = cmboHistoricalPointTimeDelay.SelectedIndex + 1;

                SelectedFinancialIndicator.SelectedParameters.Point = historicalParameter;
            }
            else if (radSpecificPoint.Checked)
            {
                SelectedFinancialIndicatorSpecificPointParameter specificParameter = new SelectedFinancialIndicatorSpecificPointParameter();
                // Parses the year back from the item's stored text.
                specificParameter.Year = ConversionUtils.ToInt(((ExtendedComboBoxItem)cmboSpecificPointYear.SelectedItem).ItemValue);

                if (SelectedFinancialIndicator.SelectedParameters.Range == CompanyFinancialStatementRange.Quarterly)
                {
                    // Quarter is set only for quarterly ranges; for other ranges the new parameter
                    // keeps its default quarter.
                    specificParameter.Quarter = cmboSpecificPointQuarter.SelectedIndex;
                }

                SelectedFinancialIndicator.SelectedParameters.Point = specificParameter;
            }

            // Setting DialogResult before Close lets the caller tell OK apart from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Leaves SelectedFinancialIndicator untouched, so it is still null if OK was never
        /// pressed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base dialog
        /// release its own resources.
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
        /// Sets the dialog's fixed client size of 405 by 360, which InitDesigner reads through
        /// Width and Height when placing the buttons. It must run before InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            // AddFinancialIndicatorDialog
            AutoScaleMode = AutoScaleMode.Font;
            Text = "AddFinancialIndicatorDialog";
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(405, 360);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddFinancialIndicatorDialog";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
