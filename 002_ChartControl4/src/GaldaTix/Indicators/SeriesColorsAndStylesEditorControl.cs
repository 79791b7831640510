/*
 * Builds and runs the series colors and style panel of the indicator properties dialog, which
 * edits the FormulaData of the formula currently selected in the caller form. LoadColorAndStyle
 * copies a FormulaData into the controls, and every control change handler then calls
 * UpdateFormula, which writes the control values back and asks the caller form to rebind so the
 * chart redraws. A loading flag stops the writes that would otherwise be triggered while controls
 * are filled programmatically. Ticking the filled check box can swap the selected formula for its
 * filled or unfilled counterpart, rerun it and copy the new fill data into the existing packages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.GaldaTix.CustomControls.DesignerBasedControls;
using Common;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Menu.Controls.ImageCombo;
using TickerChartLib;
using FenvoVo.CustomControls.ComboBox;
using System.Drawing.Drawing2D;

namespace ChartControl4.GaldaTix.Indicators
{
    /// <summary>
    /// Summary description for SeriesColorsAndStylesEditor.
    /// </summary>
    public class SeriesColorsAndStylesEditorControl : UserControl
    {
        /// <summary>
        /// Owning dialog; its formula area, selected formula index, chart and BindFormula are read
        /// or called throughout, so it must be set before InitDesign runs.
        /// </summary>
        private IndicatorPropertiesDialog m_CallerForm;
        /// <summary>
        /// Font passed to the child labels, check boxes and the stick options combo when they are
        /// built.
        /// </summary>
        private Font m_Font;
        private BorderlessGroupBoxControl grpColorsAndStyle;
        private FenvoVo.CustomControls.CustomLabel label1;
        private ChooseColorControl cntUpColor;
        private FenvoVo.CustomControls.CustomLabel label2;
        private ChooseColorControl cntDownColor;
        private FenvoVo.CustomControls.CustomCheckBox chkSameColors;
        private FenvoVo.CustomControls.CustomLabel lblLineSize;
        private FenvoVo.CustomControls.CustomLabel label4;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboColorStickOptions;
        private FenvoVo.CustomControls.CustomLabel label5;
        private LineWidthBar lineWidthBar;
        private FenvoVo.CustomControls.CustomLabel label7;
        /// <summary>
        /// Holds five dash style images, and its SelectedIndex 0 to 4 maps to Solid, Dash, Dot,
        /// DashDot and DashDotDot in both LoadColorAndStyle and UpdateFormula.
        /// </summary>
        public CustomImagesComboBox cmboLineDashStyle;
        private FenvoVo.CustomControls.CustomLabel label6;
        private IndicatorRenderTypesControl indicatorRenderTypesControl;
        private FenvoVo.CustomControls.CustomCheckBox filledIndicatorCheckbox;

        // indicators whose name need to change if user wants the indictor to be filled
        private string[] s_AvailableIndicatorsForChangingName = new string[] {
            "INDICATORS:BOLLINGERBAND",
            "INDICATORS:MA",
            "INDICATORS:ENVELOP",
            "INDICATORS:MACD",
            "INDICATORS:MFI",
            "INDICATORS:SLOWSTOCHASTICS",
            "INDICATORS:FASTSTOCHASTICS",
            "INDICATORS:WILLIAMSR"};

        // names of indicators which are filled
        private string[] s_ChangedIndicatorsNames = new string[] {
            "INDICATORS:BOLLINGERFILLED", "INDICATORS:MovingaverageFILLED", "INDICATORS:ENVFILLED", "INDICATORS:MACDFILLED"};

        // names of indicators as they appear before the check box is checked (so that we can restore to original)
        private string[] s_OriginalIndicatorsNames = new string[] { "INDICATORS:BOLLINGERBAND", "INDICATORS:MA", "INDICATORS:ENVELOP", "INDICATORS:MACD" };

        /// <summary>
        /// True only while LoadColorAndStyle is filling controls; UpdateFormula returns at once
        /// while it is set, so programmatic changes are not written back or rebound.
        /// </summary>
        private bool m_UpdateInProgress = false;
        /// <summary>
        /// Data being edited, set by LoadColorAndStyle; handlers and UpdateFormula dereference it,
        /// so they assume a load has already happened.
        /// </summary>
        private FormulaData m_FormulaData;
        /// <summary>
        /// The order matters: controls are created first, then mirrored, labelled and filled, and
        /// the combo items must exist before LoadColorAndStyle can select them by index.
        /// </summary>
        public SeriesColorsAndStylesEditorControl(IndicatorPropertiesDialog callerForm, Font font)
        {
            m_CallerForm = callerForm;
            m_Font = font;
            InitDesign();
            SetControlsDirection();
            SetControlsText();
            FillColorStickSize();
            FillLineDashStyles();
        }
        private void InitDesign()
        {
            grpColorsAndStyle = new BorderlessGroupBoxControl();
            label1 = new FenvoVo.CustomControls.CustomLabel();
            cntUpColor = new ChooseColorControl();
            label2 = new FenvoVo.CustomControls.CustomLabel();
            cntDownColor = new ChooseColorControl();
            chkSameColors = new FenvoVo.CustomControls.CustomCheckBox();
            lblLineSize = new FenvoVo.CustomControls.CustomLabel();
            label4 = new FenvoVo.CustomControls.CustomLabel();
            cmboColorStickOptions = new FenvoVo.CustomControls.ComboBox.CustomComboBox(m_Font);
            label5 = new FenvoVo.CustomControls.CustomLabel();
            lineWidthBar = new LineWidthBar();
            label7 = new FenvoVo.CustomControls.CustomLabel();
            cmboLineDashStyle = new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox();
            label6 = new FenvoVo.CustomControls.CustomLabel();
            // Formulas whose name starts with "TrendIndicator_" get a render types control built
            // in its trend mode; this indexes the caller form's formula list, so the selected
            // index must be valid here.
            bool isTrendIndicator = m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Name.StartsWith("TrendIndicator_");
            indicatorRenderTypesControl = new IndicatorRenderTypesControl(isTrendIndicator);
            filledIndicatorCheckbox = new FenvoVo.CustomControls.CustomCheckBox();
            this.SuspendLayout();
            // 
            // grpColorsAndStyle
            // 
            this.grpColorsAndStyle.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            // The borderless group fills the whole user control and hosts every child control
            // added below.
            this.grpColorsAndStyle.Dock = DockStyle.Fill;
            this.grpColorsAndStyle.Mirrored = false;
            this.grpColorsAndStyle.Padding = new Padding(4, 5, 4, 5);
            this.grpColorsAndStyle.Size = new System.Drawing.Size(350, 220);
            this.grpColorsAndStyle.NonResizableFont = true;
            this.grpColorsAndStyle.ForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            this.grpColorsAndStyle.Controls.Add(this.label1);
            this.grpColorsAndStyle.Controls.Add(this.cntUpColor);
            this.grpColorsAndStyle.Controls.Add(this.label2);
            this.grpColorsAndStyle.Controls.Add(this.cntDownColor);
            this.grpColorsAndStyle.Controls.Add(this.chkSameColors);
            this.grpColorsAndStyle.Controls.Add(this.lblLineSize);
            this.grpColorsAndStyle.Controls.Add(this.label4);
            this.grpColorsAndStyle.Controls.Add(this.cmboColorStickOptions);
            this.grpColorsAndStyle.Controls.Add(this.label5);
            this.grpColorsAndStyle.Controls.Add(this.lineWidthBar);
            this.grpColorsAndStyle.Controls.Add(this.label7);
            this.grpColorsAndStyle.Controls.Add(this.cmboLineDashStyle);
            this.grpColorsAndStyle.Controls.Add(this.label6);
            this.grpColorsAndStyle.Controls.Add(this.filledIndicatorCheckbox);
            // The render types control is added last, after the filled check box.
            this.grpColorsAndStyle.Controls.Add(this.indicatorRenderTypesControl);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.label1.Location = new System.Drawing.Point(22, 37);
            this.label1.Size = new System.Drawing.Size(90, 18);
            this.label1.NonResizableFont = true;
            this.label1.SetFont(m_Font);
            this.label1.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // cntUpColor
            // 
            this.cntUpColor.Color = System.Drawing.Color.Empty;
            // Starts with no color; the real color arrives in LoadColorAndStyle.
            this.cntUpColor.Location = new System.Drawing.Point(133, 35);
            this.cntUpColor.Size = new System.Drawing.Size(20, 19);
            // Fires cntUpColor_ColorChanged, which writes the up color straight into the formula
            // data.
            this.cntUpColor.ColorChanged += new EventHandler(cntUpColor_ColorChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.label2.Location = new System.Drawing.Point(22, 64);
            this.label2.Size = new System.Drawing.Size(90, 18);
            this.label2.NonResizableFont = true;
            this.label2.SetFont(m_Font);
            this.label2.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // cntDownColor
            // 
            this.cntDownColor.Color = System.Drawing.Color.Empty;
            this.cntDownColor.Location = new System.Drawing.Point(133, 63);
            this.cntDownColor.Size = new System.Drawing.Size(20, 19);
            // Fires cntDownColor_ColorChanged, which only calls UpdateFormula; the down color is
            // read back there.
            this.cntDownColor.ColorChanged += new EventHandler(cntDownColor_ColorChanged);
            // 
            // chkSameColors
            // 
            this.chkSameColors.AutoSize = true;
            this.chkSameColors.BackColor = Color.Transparent;
            this.chkSameColors.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.chkSameColors.Location = new System.Drawing.Point(160, 63);
            this.chkSameColors.Size = new System.Drawing.Size(98, 22);
            this.chkSameColors.UseVisualStyleBackColor = true;
            this.chkSameColors.Visible = true;
            this.chkSameColors.NonResizableFont = true;
            this.chkSameColors.CustomFont = m_Font;
            this.chkSameColors.ForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // Besides rewriting the formula, the handler toggles the down color picker and its
            // label.
            this.chkSameColors.CheckedChanged += new EventHandler(chkSameColors_CheckedChanged);
            // 
            // lblLineSize
            // 
            this.lblLineSize.AutoSize = true;
            this.lblLineSize.BackColor = Color.Transparent;
            this.lblLineSize.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.lblLineSize.Location = new System.Drawing.Point(4, 105);
            this.lblLineSize.Size = new System.Drawing.Size(90, 18);
            this.lblLineSize.TabIndex = 0;
            this.lblLineSize.NonResizableFont = true;
            this.lblLineSize.SetFont(m_Font);
            this.lblLineSize.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // label4
            // 
            this.label4.Visible = false;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new System.Drawing.Point(22, 135);
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.NonResizableFont = true;
            this.label4.SetFont(m_Font);
            this.label4.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // cmboColorStickOptions
            // 
            this.cmboColorStickOptions.Visible = false;
            this.cmboColorStickOptions.Location = new System.Drawing.Point(133, 133);
            this.cmboColorStickOptions.Size = new System.Drawing.Size(107, 24);
            // No stick option is selected at first, so GetStickRenderType would return CrossLine
            // until a load selects one.
            this.cmboColorStickOptions.SelectedIndex = -1;
            this.cmboColorStickOptions.SelectedItem = null;
            this.cmboColorStickOptions.TabIndex = 2;
            this.cmboColorStickOptions.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboColorStickOptions_ComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = false;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new System.Drawing.Point(22, 135);
            this.label5.Size = new System.Drawing.Size(90, 18);
            this.label5.NonResizableFont = true;
            this.label5.SetFont(m_Font);
            this.label5.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // lineWidthBar
            // 
            this.lineWidthBar.Visible = false;
            // Hidden by default like the stick options combo; LoadColorAndStyle decides whether it
            // shows.
            this.lineWidthBar.LineSize = 1;
            this.lineWidthBar.Location = new System.Drawing.Point(124, 131);
            this.lineWidthBar.MaximumSize = new System.Drawing.Size(119, 28);
            this.lineWidthBar.MinimumSize = new System.Drawing.Size(119, 28);
            // With minimum and maximum both 119 by 28, the 145 width requested here is held to
            // 119.
            this.lineWidthBar.Size = new System.Drawing.Size(145, 28);
            this.lineWidthBar.LineSizeChanged += new EventHandler(lineWidthBar_LineSizeChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.label7.Location = new System.Drawing.Point(22, 165);
            this.label7.Size = new System.Drawing.Size(90, 18);
            this.label7.NonResizableFont = true;
            this.label7.SetFont(m_Font);
            this.label7.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // cmboLineDashStyle
            // 
            this.cmboLineDashStyle.Location = new System.Drawing.Point(133, 165);
            // Starts with no selection; LoadColorAndStyle always picks an index, falling back to 0
            // for unknown dash styles.
            this.cmboLineDashStyle.SelectedIndex = -1;
            this.cmboLineDashStyle.SelectedItem = null;
            this.cmboLineDashStyle.Size = new System.Drawing.Size(105, 18);
            this.cmboLineDashStyle.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.cmboLineDashStyle.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(cmboLineDashStyle_ItemSelected);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.label6.Location = new System.Drawing.Point(22, 195);
            this.label6.Size = new System.Drawing.Size(90, 18);
            this.label6.NonResizableFont = true;
            this.label6.SetFont(m_Font);
            this.label6.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // 
            // indicatorRenderTypesControl
            // 
            this.indicatorRenderTypesControl.Location = new System.Drawing.Point(133, 185);
            // Lays out the inner render types combo and edit button before their events are wired.
            this.indicatorRenderTypesControl.UpdateControlsSizeAndLocation();
            // Picking a render type calls UpdateFormula, which maps the combo index to a
            // FormulaRenderType.
            this.indicatorRenderTypesControl.cmboRenderTypes.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(cmboRenderTypes_ItemSelected);
            // The edit button opens the condition format editor through the chart's request
            // delegate.
            this.indicatorRenderTypesControl.btnEdit.Click += new System.EventHandler(BtnEdit_Click);
            // 
            // filledIndicatorCheckbox
            // 
            this.filledIndicatorCheckbox.AutoSize = true;
            this.filledIndicatorCheckbox.BackColor = Color.Transparent;
            this.filledIndicatorCheckbox.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.filledIndicatorCheckbox.Location = new System.Drawing.Point(24, 225);
            this.filledIndicatorCheckbox.Size = new System.Drawing.Size(90, 22);
            this.filledIndicatorCheckbox.UseVisualStyleBackColor = true;
            this.filledIndicatorCheckbox.NonResizableFont = true;
            this.filledIndicatorCheckbox.CustomFont = m_Font;
            this.filledIndicatorCheckbox.ForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
            // Toggling this may replace the selected formula with its filled or unfilled variant
            // inside UpdateFormula.
            this.filledIndicatorCheckbox.CheckedChanged += new System.EventHandler(filledIndicatorCheckbox_CheckedChanged);
            // 
            // SeriesColorsAndStylesEditorControl
            // 
            this.Padding = new Padding(3);
            this.Size = new System.Drawing.Size(439, 275);
            this.Controls.Add(this.grpColorsAndStyle);
            // Passing false resumes layout without forcing an immediate layout pass.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the group box is mirrored for the Arabic interface; child positions stay as set in
        /// InitDesign.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            grpColorsAndStyle.Mirrored = true;
        }
        /// <summary>
        /// The four group, up, down and same color texts set here are set again by
        /// LoadColorAndStyle, which swaps them for the bars and candle wording when the series is a
        /// Stock render.
        /// </summary>
        private void SetControlsText()
        {
            grpColorsAndStyle.Text = FormTextLocalizer.ArabizingFormText("Series Colors & style", 19);
            this.label1.Text = FormTextLocalizer.ArabizingFormText("Up Color", 11);
            this.label2.Text = FormTextLocalizer.ArabizingFormText("Down Color", 14);
            this.chkSameColors.Text = FormTextLocalizer.ArabizingFormText("Same Colors", 18);
            this.lblLineSize.Text = FormTextLocalizer.ArabizingFormText("Line Width", 20);
            this.label4.Text = FormTextLocalizer.ArabizingFormText("Stick Options", 57);
            this.label5.Text = FormTextLocalizer.ArabizingFormText("Line Width", 16);
            this.label7.Text = FormTextLocalizer.ArabizingFormText("Dashed Style", 15);
            this.label6.Text = FormTextLocalizer.ArabizingFormText("Indicator Renderer", 13);
            this.filledIndicatorCheckbox.Text = FormTextLocalizer.ArabizingFormText("Filled Indicator", 83);
        }

        /// <summary>
        /// Items are added in the order Filled, Hollow, DoubleHollow, matching indexes 0, 1 and 2
        /// used by cmboColorStickOptions_Refresh; each item's value text is what GetStickRenderType
        /// parses back into the enum.
        /// </summary>
        private void FillColorStickSize()
        {
            cmboColorStickOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(StickRenderType.Filled), FormTextLocalizer.ArabizingFormText("Filled", 80)));
            cmboColorStickOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(StickRenderType.Hollow), FormTextLocalizer.ArabizingFormText("Hollow", 81)));
            cmboColorStickOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(StickRenderType.DoubleHollow), FormTextLocalizer.ArabizingFormText("Double hollow", 82)));
        }

        /// <summary>
        /// The insertion order fixes the index mapping to dash styles used when loading and saving,
        /// so adding or reordering images here shifts both switches.
        /// </summary>
        private void FillLineDashStyles()
        {
            cmboLineDashStyle.AddItem(new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid));
            cmboLineDashStyle.AddItem(new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed));
            cmboLineDashStyle.AddItem(new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted));
            cmboLineDashStyle.AddItem(new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot));
            cmboLineDashStyle.AddItem(new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot));
        }

        /// <summary>
        /// Copies a FormulaData into the controls and sets which rows are visible; the finally
        /// block clears the loading flag even if a step throws, so later handler calls are not left
        /// blocked.
        /// </summary>
        public void LoadColorAndStyle(FormulaData formulaData)
        {
            try
            {
                m_UpdateInProgress = true;

                // Stored before any control is set, because the up color handler writes into
                // m_FormulaData if it fires during these assignments.
                m_FormulaData = formulaData;

                cntUpColor.Color = formulaData.FormulaUpColor;
                cntDownColor.Color = formulaData.FormulaDownColor;
                chkSameColors.Checked = formulaData.SameColor;

                lineWidthBar.LineSize = formulaData.LineWidth;

                // Unknown dash styles fall back to index 0, so saving afterwards would turn them
                // into Solid.
                switch (formulaData.DashStyle)
                {
                    case DashStyle.Solid:
                        cmboLineDashStyle.SelectedIndex = 0;
                        break;

                    case DashStyle.Dash:
                        cmboLineDashStyle.SelectedIndex = 1;
                        break;

                    case DashStyle.Dot:
                        cmboLineDashStyle.SelectedIndex = 2;
                        break;

                    case DashStyle.DashDot:
                        cmboLineDashStyle.SelectedIndex = 3;
                        break;

                    case DashStyle.DashDotDot:
                        cmboLineDashStyle.SelectedIndex = 4;
                        break;

                    default:
                        cmboLineDashStyle.SelectedIndex = 0;
                        break;
                }
                // Visibility is reset first, then the switch below re-enables the edit button only
                // for conditional format lines and hides the render row for unlisted render types.
                indicatorRenderTypesControl.btnEdit.Visible = false;
                indicatorRenderTypesControl.Visible = true;
                label6.Visible = true;
                // This mapping is many to one: Histogram, Colored_Line and Points all select index
                // 2, and Line and Dashed_Line both select 0; saving index 2 back gives Points only
                // for HIGHLOW names and Histogram otherwise, and index 0 gives Line.
                switch (formulaData.RenderType)
                {
                    case FormulaRenderType.Histogram:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 2;
                        break;

                    case FormulaRenderType.Colored_Histogram:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 3;
                        break;

                    case FormulaRenderType.Dashed_Line:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 0;
                        break;

                    case FormulaRenderType.Currancy_Bars:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 5;
                        break;

                    case FormulaRenderType.Currancy_Candles:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 6;
                        break;

                    case FormulaRenderType.Area:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 4;
                        break;

                    case FormulaRenderType.Colored_Line:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 2;
                        break;

                    case FormulaRenderType.Line:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 0;
                        break;

                    case FormulaRenderType.Points:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 2;
                        break;

                    case FormulaRenderType.Conditional_Format_Line:
                        indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 7;
                        indicatorRenderTypesControl.btnEdit.Visible = true;
                        break;

                    // Render types not listed, Stock among them, hide the render row, so
                    // UpdateFormula leaves RenderType and Dot untouched for them.
                    default:
                        indicatorRenderTypesControl.Visible = false;
                        label6.Visible = false;
                        break;
                }


                // Stock series are bars or candles, so the labels switch to bullish and bearish
                // closing colors and the line width and dash rows are hidden.
                if (formulaData.RenderType == FormulaRenderType.Stock)
                {
                    grpColorsAndStyle.Text = FormTextLocalizer.ArabizingFormText("Bars & Candle colors", 12);
                    label1.Text = FormTextLocalizer.ArabizingFormText("Bullish closing color", 104);
                    label2.Text = FormTextLocalizer.ArabizingFormText("Bearish closing color", 105);
                    chkSameColors.Text = FormTextLocalizer.ArabizingFormText("Same Colors", 106);

                    lblLineSize.Visible = false;
                    label7.Visible = false;

                    cmboLineDashStyle.Visible = false;
                }
                else
                {
                    grpColorsAndStyle.Text = FormTextLocalizer.ArabizingFormText("Series Colors & style", 19);
                    this.label1.Text = FormTextLocalizer.ArabizingFormText("Up Color", 11);
                    this.label2.Text = FormTextLocalizer.ArabizingFormText("Down Color", 14);
                    this.chkSameColors.Text = FormTextLocalizer.ArabizingFormText("Same Colors", 18);

                    lblLineSize.Visible = true;
                    label7.Visible = true;
                    cmboLineDashStyle.Visible = true;
                }

                // Runs after the render type and same color state are loaded, so for financial
                // series drawn as currency bars or candles the down color and same color box end
                // up disabled regardless of what the check box handler set.
                UpdateColoringContorlsEnabilityState();

                // The dotted line option has no render type of its own; a Dot flag overrides
                // whatever index the render type switch chose with index 1, the reverse of case 1
                // in UpdateFormula.
                if (formulaData.Dot == FormulaDot.Dot)
                {
                    indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex = 1;
                }

                // Selects the saved stick type, or Filled for anything else.
                cmboColorStickOptions_Refresh(formulaData.StickType);

                // Index 2 is the histogram or points choice, which uses stick options instead of a
                // line width; otherwise the width row shows unless the series is a Stock render.
                if (indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex == 2)
                {
                    label4.Visible = true;
                    cmboColorStickOptions.Visible = true;

                    label5.Visible = false;
                    lineWidthBar.Visible = false;
                }
                else
                {
                    label4.Visible = false;
                    cmboColorStickOptions.Visible = false;

                    label5.Visible = formulaData.RenderType != FormulaRenderType.Stock;
                    lineWidthBar.Visible = formulaData.RenderType != FormulaRenderType.Stock;
                }

                // The selected formula's name is upper-cased and cut at the first parenthesis when
                // it holds the name separator, leaving a bare indicator name such as
                // INDICATORS:MA.
                string name = this.m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Name.ToUpper();

                if (name.IndexOf(FormulaBase.INDICATOR_NAME_SEPARATOR) != -1)
                    name = name.Split('(')[0];
                // Filled names are matched ignoring case; for example
                // INDICATORS:MOVINGAVERAGEFILLED matches the mixed-case
                // INDICATORS:MovingaverageFILLED entry and sets this true.
                bool isFilledName = (IndexOfName(s_ChangedIndicatorsNames, name) != -1);
                // In that example the name becomes INDICATORS:MOVINGAVERAGE, which is not in the
                // available list, so the check box stays visible only through isFilledName.
                name = name.Replace("FILLED", "").ToUpper();

                // The available-list lookup is exact and case-sensitive against upper-case text, so
                // only array entries written fully in upper case can match there. Filled variants are
                // recognised by their full name, ignoring case, before FILLED is removed.
                filledIndicatorCheckbox.Visible = (Array.IndexOf(s_AvailableIndicatorsForChangingName, name.ToUpper()) != -1) || isFilledName;
                // Setting Checked here runs the check box handler, but UpdateFormula returns early
                // because the loading flag is still set.
                filledIndicatorCheckbox.Checked = isFilledName;
            }
            finally
            {
                m_UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Turns the selected stick option back into a StickRenderType by parsing its stored value
        /// text; Enum.Parse throws if that text is not an enum name.
        /// </summary>
        private StickRenderType GetStickRenderType()
        {
            ExtendedComboBoxItem oItem = (ExtendedComboBoxItem)cmboColorStickOptions.SelectedItem;

            if (oItem != null)
            {
                string itemVal = oItem.ItemValue;
                return (StickRenderType)Enum.Parse(typeof(StickRenderType), itemVal);
            }
            else
                return StickRenderType.CrossLine;

        }

        /// <summary>
        /// The inverse of GetStickRenderType: Filled is 0, Hollow 1 and DoubleHollow 2, and every
        /// other stick type, CrossLine included, shows as Filled.
        /// </summary>
        private void cmboColorStickOptions_Refresh(StickRenderType e)
        {
            switch (e)
            {
                case StickRenderType.Filled:
                    cmboColorStickOptions.SelectedIndex = 0;
                    break;

                case StickRenderType.DoubleHollow:
                    cmboColorStickOptions.SelectedIndex = 2;
                    break;

                case StickRenderType.Hollow:
                    cmboColorStickOptions.SelectedIndex = 1;
                    break;

                default:
                    cmboColorStickOptions.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Writes every control value into m_FormulaData and rebinds; all change handlers route
        /// here, and it does nothing while LoadColorAndStyle is running.
        /// </summary>
        private void UpdateFormula()
        {
            if (m_UpdateInProgress) return;

            // Hidden first so that only case 7 of the render switch below brings it back.
            indicatorRenderTypesControl.btnEdit.Visible = false;

            // Runs first, because it may replace the selected formula object and its packages
            // before the colors and style are written.
            UpdateFilledIndicatorName();

            // With same colors on, the down color is taken from the up picker, so both stored
            // colors are equal whatever the down picker shows.
            if (chkSameColors.Checked)
            {
                m_FormulaData.FormulaUpColor = cntUpColor.Color;
                m_FormulaData.FormulaDownColor = cntUpColor.Color;
                m_FormulaData.SameColor = true;
            }
            else
            {
                m_FormulaData.FormulaUpColor = cntUpColor.Color;
                m_FormulaData.FormulaDownColor = cntDownColor.Color;
                m_FormulaData.SameColor = false;
            }

            m_FormulaData.LineWidth = lineWidthBar.LineSize;

            // There is no default branch, so an index outside 0 to 4, such as -1 with nothing
            // selected, leaves the stored dash style as it was.
            switch (cmboLineDashStyle.SelectedIndex)
            {
                case 0:
                    m_FormulaData.DashStyle = DashStyle.Solid;
                    break;

                case 1:
                    m_FormulaData.DashStyle = DashStyle.Dash;
                    break;

                case 2:
                    m_FormulaData.DashStyle = DashStyle.Dot;
                    break;

                case 3:
                    m_FormulaData.DashStyle = DashStyle.DashDot;
                    break;

                case 4:
                    m_FormulaData.DashStyle = DashStyle.DashDotDot;
                    break;
            }

            // Render type and dot flag are only rewritten when the render row is visible; hidden
            // rows, such as for Stock series, keep their stored render type.
            if (this.indicatorRenderTypesControl.Visible)
            {
                // Dot is cleared first so that only the dotted line choice (Dot) and area (Area)
                // set it.
                m_FormulaData.Dot = FormulaDot.Null;
                switch (indicatorRenderTypesControl.cmboRenderTypes.SelectedIndex)
                {
                    case 0:
                        m_FormulaData.RenderType = FormulaRenderType.Line;
                        break;

                    case 1:
                        m_FormulaData.RenderType = FormulaRenderType.Line;
                        m_FormulaData.Dot = FormulaDot.Dot;
                        break;

                    case 2:
                        // The name test is ordinal and case-sensitive, so only names containing
                        // HIGHLOW or HIGH/LOW in upper case become Points; everything else at
                        // index 2 becomes Histogram.
                        if ((m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Name.IndexOf("HIGHLOW") != -1) ||
                            (m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Name.IndexOf("HIGH/LOW") != -1))
                            m_FormulaData.RenderType = FormulaRenderType.Points;
                        else
                            m_FormulaData.RenderType = FormulaRenderType.Histogram;
                        break;

                    case 3:
                        m_FormulaData.RenderType = FormulaRenderType.Colored_Histogram;
                        break;

                    case 4:
                        m_FormulaData.RenderType = FormulaRenderType.Area;
                        m_FormulaData.Dot = FormulaDot.Area;
                        break;

                    case 5:
                        m_FormulaData.RenderType = FormulaRenderType.Currancy_Bars;
                        break;

                    case 6:
                        m_FormulaData.RenderType = FormulaRenderType.Currancy_Candles;
                        break;

                    case 7:
                        m_FormulaData.RenderType = FormulaRenderType.Conditional_Format_Line;
                        indicatorRenderTypesControl.btnEdit.Visible = true;
                        // When conditional format is chosen with no formats defined, the editor
                        // opens at once; the click handler ignores its arguments, so nulls are
                        // passed.
                        if (m_FormulaData.ConditionFormats.Count == 0)
                            BtnEdit_Click(null, null);
                        break;
                }
            }
            // Stick type is written even when the stick options row is hidden, so it reflects
            // whatever that combo currently selects.
            m_FormulaData.StickType = GetStickRenderType();

            // Rechecked after the render type changes, because switching to or from currency bars
            // or candles changes whether the down color is editable.
            UpdateColoringContorlsEnabilityState();

            // causing renderers to update
            m_CallerForm.BindFormula(null);
        }

        /// <summary>
        /// Swaps the selected formula between its plain and filled form when the check box
        /// disagrees with the current name; for example INDICATORS:MA checked becomes
        /// INDICATORS:MovingaverageFILLED, and INDICATORS:BOLLINGERFILLED unchecked becomes
        /// INDICATORS:BOLLINGERBAND.
        /// </summary>
        private void UpdateFilledIndicatorName()
        {
            // A hidden check box means the indicator has no filled variant to switch to, so the
            // name is left alone.
            if (!filledIndicatorCheckbox.Visible) return;

            string name = this.m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Name.ToUpper();

            // Parameter text is dropped and the name is compared against the arrays ignoring case.
            if (name.IndexOf(FormulaBase.INDICATOR_NAME_SEPARATOR) != -1)
                name = name.Split('(')[0];
            bool isFilled = (IndexOfName(s_ChangedIndicatorsNames, name) != -1);
            string chagedToName = null;
            if (filledIndicatorCheckbox.Checked)
            {
                int originalIndex = IndexOfName(s_OriginalIndicatorsNames, name);
                // Checked on a name that is already filled, or that has no entry in the original
                // list, gives no new name and the method returns below.
                if (!isFilled && originalIndex != -1)
                    chagedToName = s_ChangedIndicatorsNames[originalIndex];
            }
            else
            {
                if (isFilled)
                    chagedToName = s_OriginalIndicatorsNames[IndexOfName(s_ChangedIndicatorsNames, name)];
            }

            if (string.IsNullOrEmpty(chagedToName)) return;

            // The formula's parameter string is appended so the new formula is built with the same
            // parameters as the one it replaces.
            chagedToName += m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].GetParamString();

            // Replaces the formula in the caller's list and runs it on the area's data provider to
            // get fresh output.
            m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex] = FormulaBase.GetFormulaByName(chagedToName);
            FormulaPackage newPackage = m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex].Run(m_CallerForm._FormulaArea.DataProvider);
            // The existing package entries are kept and only their parent formula and fill data
            // are updated, indexed by the new package's count, so the old package must hold at
            // least that many entries.
            for (int i = 0; i < newPackage.Count; i++)
            {
                m_CallerForm._FormulaArea.Packages[m_CallerForm._SelectedFormulaIndex][i].ParentFormula = m_CallerForm._FormulaArea.Formulas[m_CallerForm._SelectedFormulaIndex];
                m_CallerForm._FormulaArea.Packages[m_CallerForm._SelectedFormulaIndex][i].FillData = newPackage[i].FillData;
            }
        }

        /// <summary>
        /// Returns the first index whose entry equals the name by ordinal comparison ignoring case,
        /// or -1 when none does.
        /// </summary>
        private static int IndexOfName(string[] names, string name)
        {
            return Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Down color and same colors are disabled only for financial indicator series drawn as
        /// currency bars or candles; label2 is greyed to match.
        /// </summary>
        private void UpdateColoringContorlsEnabilityState()
        {
            bool isDisabled = m_FormulaData.IsFinancialIndicatorSeries && (m_FormulaData.RenderType == FormulaRenderType.Currancy_Bars || m_FormulaData.RenderType == FormulaRenderType.Currancy_Candles);

            label2.MarkAsDisabled = isDisabled;
            cntDownColor.Enabled = !isDisabled;
            chkSameColors.Enabled = !isDisabled;
        }
        /// <summary>
        /// Raises the chart's condition format request only when something has subscribed, passing
        /// the render types control and the formula data being edited.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            TickerChartChartControl chart = m_CallerForm._Chart;
            if (chart.EditCustomIndicatorConditionFormatRequested != null)
                chart.EditCustomIndicatorConditionFormatRequested(indicatorRenderTypesControl, m_FormulaData);
        }
        private void cntUpColor_ColorChanged(object s, EventArgs e)
        {
            // Written directly so the up color is stored even while loading, when UpdateFormula
            // returns early; otherwise UpdateFormula writes the same value again.
            m_FormulaData.FormulaUpColor = cntUpColor.Color;
            UpdateFormula();
        }

        private void cntDownColor_ColorChanged(object s, EventArgs e)
        {
            UpdateFormula();
        }

        private void chkSameColors_CheckedChanged(object s, EventArgs e)
        {
            // Disables the down picker when same colors is on, since UpdateFormula ignores it
            // then.
            cntDownColor.Enabled = !chkSameColors.Checked;
            label2.MarkAsDisabled = chkSameColors.Checked;
            UpdateFormula();
        }

        private void cmboColorStickOptions_ComboBox_SelectedIndexChanged(object s, EventArgs e)
        {
            UpdateFormula();
        }

        private void lineWidthBar_LineSizeChanged(object s, EventArgs e)
        {
            UpdateFormula();
        }

        /// <summary>
        /// Dash style, render type and filled check box handlers all defer to UpdateFormula, which
        /// reads every control again rather than using the event argument.
        /// </summary>
        private void cmboLineDashStyle_ItemSelected(object s, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            UpdateFormula();
        }

        private void cmboRenderTypes_ItemSelected(object s, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            UpdateFormula();
        }

        private void filledIndicatorCheckbox_CheckedChanged(object s, EventArgs e)
        {
            UpdateFormula();
        }
    }
}
