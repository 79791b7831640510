/*
 * Builds property-editor tab pages for a selected chart drawing object. A static ordered table
 * maps property names to labels and tab categories. CreateSplitsSettingsTabPageIfNeeded walks that
 * table with reflection and keeps the browsable properties of the object's type that are tagged
 * Create_Base_On_Object. It hands them to CreateSplitsSettingsTabPages, which builds one page per
 * qualifying "...Vis" property through CreateSplitPropertyEditor. Each page hosts a
 * MultiSplitsSettingsControl that edits the property without the Vis suffix and formats and rounds
 * prices through the chart's data provider; edits, additions and removals come back up through
 * this page's two events, and the page resizes to fit.
 */
using ChartControl4.Views.Controls.CustomControls.MultiSplitsSettings;
using ChartControl4.Views.Controls.CustomControls.SplitSettings;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using Common;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib.TickerForm;
using FenvoVo.CustomControls.CustomTabControl;
using ObtaRia;
using ChartControl4.Views;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    /// <summary>
    /// A tab page that hosts one MultiSplitsSettingsControl for one property of the selected
    /// drawing; several pages can exist for one drawing.
    /// </summary>
    public class SplitsSettingsTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {
        /// <summary>
        /// Raised with no arguments whenever the hosted splits control reports a change, so
        /// subscribers are not told which property changed.
        /// </summary>
        public event SplitsSettingsTechnicalDrawingPropertiesUpdatedEventHandler SplitsSettingsTechnicalDrawingPropertiesUpdated;
        /// <summary>
        /// Raised after the hosted control removes or adds splits, once the page height has been
        /// updated to fit.
        /// </summary>
        public event SplitsRemovedEventHandler SplitsRemoved;
        public delegate void SplitsSettingsTechnicalDrawingPropertiesUpdatedEventHandler();
        public delegate void SplitsRemovedEventHandler();
        /// <summary>
        /// The drawing being edited. Its runtime type is what reflection inspects, and it is passed
        /// to every child control and every extra page.
        /// </summary>
        private BaseObject localSelectedObject;
        /// <summary>
        /// Source of the chart's data provider, used only to format and round prices for the child
        /// control.
        /// </summary>
        private ChartWinControl chartWinControl;
        /// <summary>
        /// A static table shared by every instance and filled once by the static constructor.
        /// Insertion order is the order in which CreateSplitsSettingsTabPageIfNeeded visits the
        /// keys, so it sets the order of the pages that come back.
        /// </summary>
        public static OrderedDictionary EditableProperties;
        /// <summary>
        /// Left offset of the hosted control; the constructor sets it to 23.
        /// </summary>
        private int labelsPositionX;
        /// <summary>
        /// Each entry maps a property name to a config holding that same name, a localized label
        /// and one or more TabType categories. Only entries tagged Create_Base_On_Object are picked
        /// up for pages here; CreateSplitPropertyEditor also reads the table for its label lookup.
        /// </summary>
        static SplitsSettingsTabPage()
        {
            EditableProperties = new OrderedDictionary();
            EditableProperties.Add("SplitsSettings", new DrawingPropertyConfig("SplitsSettings", "SplitsSettings".ArabizingFormText(), TabType.Common));
            EditableProperties.Add("MiddleSplitSettings", new DrawingPropertyConfig("MiddleSplitSettings", "MiddleSplitLineSettings".ArabizingFormText(), TabType.MiddleLinePen));
            EditableProperties.Add("SplitsFillColor", new DrawingPropertyConfig("SplitsFillColor", "SplitsFillColor".ArabizingFormText(), TabType.Fill));
            EditableProperties.Add("Splits_Text_Font", new DrawingPropertyConfig("Splits_Text_Font", "ShowFont".ArabizingFormText(), TabType.Text));
            EditableProperties.Add("Points", new DrawingPropertyConfig("Points", "Points".ArabizingFormText(), TabType.Create_Base_On_Object));
            EditableProperties.Add("Fibonacci_Numbers", new DrawingPropertyConfig("Fibonacci_Numbers", "FibonacciNumbers".ArabizingFormText(), new TabType[] { TabType.Create_Base_On_Object }));
            EditableProperties.Add("FibonacciNumberPen", new DrawingPropertyConfig("FibonacciNumberPen", "FibonacciNumberPen".ArabizingFormText(), new TabType[] { TabType.Create_Base_On_Object }));
            EditableProperties.Add("FibonacciColorRetracements", new DrawingPropertyConfig("FibonacciColorRetracements", "FibonacciColorRetracements".ArabizingFormText(), new TabType[] { TabType.Create_Base_On_Object }));
            EditableProperties.Add("FibonacciColorExtensions", new DrawingPropertyConfig("FibonacciColorExtensions", "FibonacciColorExtensions".ArabizingFormText(), new TabType[] { TabType.Create_Base_On_Object }));
            // The label is empty, and CreateSplitPropertyEditor falls back to the property name
            // when a config's text is empty.
            EditableProperties.Add("Text_Position", new DrawingPropertyConfig("Text_Position", "", TabType.Size));
            EditableProperties.Add("OneElementPosition", new DrawingPropertyConfig("OneElementPosition", "OneElementPosition".ArabizingFormText(), TabType.TextAlignement));
            EditableProperties.Add("OneElementPositionForDrawing", new DrawingPropertyConfig("OneElementPositionForDrawing", "OneElementPositionForDrawing".ArabizingFormText(), TabType.TextAlignement));
            EditableProperties.Add("DrawingOpacity", new DrawingPropertyConfig("DrawingOpacity", "DrawingOpacity".ArabizingFormText(), TabType.Transparent));
            EditableProperties.Add("ShowDrawingProperties", new DrawingPropertyConfig("ShowDrawingProperties", "ShowDrawingProperties".ArabizingFormText(), TabType.MultiOptionsComboBoxes));
            EditableProperties.Add("IsUsedForCalculation", new DrawingPropertyConfig("IsUsedForCalculation", "IsUsedForCalculation".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("IsMinorDrawing", new DrawingPropertyConfig("IsMinorDrawing", "IsMinorDrawing".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("IncludePriceCostInRatio", new DrawingPropertyConfig("IncludePriceCostInRatio", "IncludePriceCostInRatio".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("NumbersForPercentage", new DrawingPropertyConfig("NumbersForPercentage", "NumbersForPercentage".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("DisplayPriceOnChart", new DrawingPropertyConfig("DisplayPriceOnChart", "DisplayPriceOnChart".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("AxisLabelsToShow", new DrawingPropertyConfig("AxisLabelsToShow", "AxisLabelsToShow".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("IsLockedObject", new DrawingPropertyConfig("IsLockedObject", "IsLockedObject".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("ShowLabels", new DrawingPropertyConfig("ShowLabels", "ShowLabels".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("ShowSplitGrid", new DrawingPropertyConfig("ShowSplitGrid", "ShowSplitGrid".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("ShowPercentages", new DrawingPropertyConfig("ShowPercentages", "ShowPercentages".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("IsRayed", new DrawingPropertyConfig("IsRayed", "IsRayed".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("IsStopLoss", new DrawingPropertyConfig("IsStopLoss", "IsStopLoss".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("LockStopLossPrice", new DrawingPropertyConfig("LockStopLossPrice", "LockStopLossPrice".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("DifferentColorsBetweenConsecutiveSplits", new DrawingPropertyConfig("DifferentColorsBetweenConsecutiveSplits", "DifferentColorsBetweenConsecutiveSplits".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("LockFibonacciPrices", new DrawingPropertyConfig("LockFibonacciPrices", "LockFibonacciPrices".ArabizingFormText(), TabType.Booleans));
            EditableProperties.Add("ShowFibonacciPrices", new DrawingPropertyConfig("ShowFibonacciPrices", "ShowFibonacciPrices".ArabizingFormText(), TabType.ControlPoints));
            // Each decimal is built from its four-int bits form: low, middle, high and flags. A
            // flags value of -2147483648 sets only the sign bit with a scale of zero, so this
            // array holds -180, 180, -1 and -1.
            EditableProperties.Add("SplitPropertiesLabelGap", new DrawingPropertyConfig("SplitPropertiesLabelGap", "SplitPropertiesLabelGap".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                180,
                0,
                0,
                -2147483648}), new decimal(new int[] {
                180,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                -2147483648}), new decimal(new int[] {
                1,
                0,
                0,
                -2147483648})}));
            EditableProperties.Add("SplitsLabelsFillColor", new DrawingPropertyConfig("SplitsLabelsFillColor", "SplitsLabelsFillColor".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("ReverseSplitOptions", new DrawingPropertyConfig("ReverseSplitOptions", "ReverseSplitOptions".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("ReverseSplitFillColor", new DrawingPropertyConfig("ReverseSplitFillColor", "ReverseSplitFillColor".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("Splits_Text_Color", new DrawingPropertyConfig("Splits_Text_Color", "Splits_Text_Color".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("AbstractLineStrokesColor", new DrawingPropertyConfig("AbstractLineStrokesColor", "AbstractLineStrokesColor".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("LabelsFillColor", new DrawingPropertyConfig("LabelsFillColor", "LabelsFillColor".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("FibonacciColorLabels", new DrawingPropertyConfig("FibonacciColorLabels", "FibonacciColorLabels".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("SplitsFontColor", new DrawingPropertyConfig("SplitsFontColor", "SplitsFontColor".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("SplitsLabelsFont", new DrawingPropertyConfig("SplitsLabelsFont", "SplitsLabelsFont".ArabizingFormText(), TabType.ColorFill));
            EditableProperties.Add("AbstractLinePen", new DrawingPropertyConfig("AbstractLinePen", "AbstractLinePen".ArabizingFormText(), TabType.PenFill));
            EditableProperties.Add("BackUpPriceLinePen", new DrawingPropertyConfig("BackUpPriceLinePen", "BackUpPriceLinePen".ArabizingFormText(), TabType.PenFill));
            EditableProperties.Add("FibonacciRetracementRays", new DrawingPropertyConfig("FibonacciRetracementRays", "FibonacciRetracementRays".ArabizingFormText(), TabType.PenFill));
            EditableProperties.Add("PercentageBackColor", new DrawingPropertyConfig("PercentageBackColor", "PercentageBackColor".ArabizingFormText(), TabType.Transparent));
            EditableProperties.Add("TextBackColor", new DrawingPropertyConfig("TextBackColor", "ShowBackColorLabel".ArabizingFormText(), TabType.MultiOptionsComboBoxes));
            EditableProperties.Add("TrendLineOption", new DrawingPropertyConfig("TrendLineOption", "TrendLineOption".ArabizingFormText(), TabType.MultiOptionsComboBoxes));
            EditableProperties.Add("LineConnect", new DrawingPropertyConfig("LineConnect", "LineConnect".ArabizingFormText(), TabType.Booleans));
            // A flags value of zero means positive with no scale, so this array holds 1, 100, 1
            // and 1, the same values as each of the numeric arrays below.
            EditableProperties.Add("StopLossPercent", new DrawingPropertyConfig("StopLossPercent", "StopLossPercent".ArabizingFormText(), TabType.RiskRatio, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("PriceLineRayLength", new DrawingPropertyConfig("PriceLineRayLength", "PriceLineRayLength".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("AbstractLineRayLength", new DrawingPropertyConfig("AbstractLineRayLength", "AbstractLineRayLength".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("FibonacciRayLength", new DrawingPropertyConfig("FibonacciRayLength", "FibonacciRayLength".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("PercentageLabelsDecimalPoints", new DrawingPropertyConfig("PercentageLabelsDecimalPoints", "PercentageLabelsDecimalPoints".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("FibonacciRetracementDecimalPoints", new DrawingPropertyConfig("FibonacciRetracementDecimalPoints", "FibonacciRetracementDecimalPoints".ArabizingFormText(), TabType.Numerics, null, new decimal[] { 
                new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                100,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0}), new decimal(new int[] {
                1,
                0,
                0,
                0})}));
            EditableProperties.Add("SplitOptionsIndex", new DrawingPropertyConfig("SplitOptionsIndex", "SplitOptionsIndex".ArabizingFormText(), TabType.Booleans));
            // This label is empty too, so a lookup falls back to the property name.
            EditableProperties.Add("CustomVisibility", new DrawingPropertyConfig("CustomVisibility", "", TabType.Visibility));
        }
        /// <summary>
        /// labelsPositionX is assigned before InitializeComponent, but the selected object and the
        /// chart are stored only after InitDesigner, so neither of those calls can use them.
        /// </summary>
        public SplitsSettingsTabPage(BaseObject baseObject, ChartWinControl chartWinControl)
        {
            labelsPositionX = 23;
            InitializeComponent();
            InitDesigner();
            this.localSelectedObject = baseObject;
            this.chartWinControl = chartWinControl;
        }
        private void InitDesigner()
        {
            // This is the default title. CreateSplitPropertyEditor overwrites it with the property
            // label, and CreateSplitsSettingsTabPages puts this text back on the first page.
            this.TitleText = "ShowSplitGrid".ArabizingFormText();
        }
        /// <summary>
        /// Returns one page per config whose property name ends in "Vis" and whose type also has
        /// the property with "Vis" removed, for example "PointsVis" alongside "Points". The passed
        /// tab is filled first, and once it holds a control, each further match gets a new page.
        /// Configs without such a pair are skipped, so the list can be empty even though the passed
        /// tab was created.
        /// </summary>
        private List<SplitsSettingsTabPage> CreateSplitsSettingsTabPages(List<DrawingPropertyConfig> splitsSettings, SplitsSettingsTabPage splitsSettingsTab)
        {
            List<SplitsSettingsTabPage> node = new List<SplitsSettingsTabPage>();
            Type objectType = localSelectedObject.GetType();
            foreach (DrawingPropertyConfig spctSetting in splitsSettings)
            {
                PropertyInfo propInfo = objectType.GetProperty(spctSetting.PropertyName);
                // Replace removes every occurrence of "Vis", not just the suffix, so the paired
                // name is the original with all of them cut out.
                if (spctSetting.PropertyName.EndsWith("Vis") && (objectType.GetProperty(spctSetting.PropertyName.Replace("Vis", "")) != null)) {
                    // Controls.Count serves as an "already used" flag for the passed tab, because
                    // CreateSplitPropertyEditor adds exactly one control to a page.
                    if (splitsSettingsTab.Controls.Count > 0) {
                        SplitsSettingsTabPage tab = InitializeSplitsSettingsTab(localSelectedObject, chartWinControl);
                        tab.CreateSplitPropertyEditor(propInfo);
                        node.Add(tab);
                        continue;
                    }
                    splitsSettingsTab.CreateSplitPropertyEditor(propInfo);
                    // Overrides the label set by CreateSplitPropertyEditor, so in this path the
                    // first page shows this title while extra pages keep their property label.
                    splitsSettingsTab.TitleText = "ShowSplitGrid".ArabizingFormText();
                    node.Add(splitsSettingsTab);
                }
            }
            return node;
        }
        /// <summary>
        /// Fills this page with a single editor for the given "...Vis" property. The title is the
        /// config text when the name is in EditableProperties and that text is non-empty, otherwise
        /// the raw property name. The control receives the property name with "Vis" removed, plus
        /// delegates for market formatting and rounding.
        /// </summary>
        private void CreateSplitPropertyEditor(PropertyInfo curPropertyInfo)
        {
            Visible = true;
            // A fixed top offset, because the page holds only this one control.
            int yLocation = 24;
            string str = curPropertyInfo.Name;
            if (EditableProperties.Contains(curPropertyInfo.Name))
            {
                str = ((DrawingPropertyConfig)EditableProperties[curPropertyInfo.Name]).Text;
                if (string.IsNullOrEmpty(str))
                    str = curPropertyInfo.Name;
            }
            // FormatDoubleValue is wrapped in RemoveSplitSettingsControl's delegate type, while
            // the rounding hook below uses MultiSplitsSettingsControl's own delegate type.
            MultiSplitsSettingsControl splitsSettings = new MultiSplitsSettingsControl(localSelectedObject, new RemoveSplitSettingsControl.DelegateFormatDoubleValue(FormatDoubleValue), curPropertyInfo.Name.Replace("Vis", ""));
            splitsSettings.DelegateRoundAccordingToMarket = new MultiSplitsSettingsControl.DelegateRoundAccordingToMarketHandler(RoundAccordingToMarket);
            splitsSettings.Location = new Point(labelsPositionX, yLocation);
            splitsSettings.MultiSplitsSettingsUpdated += SplitEditor_MultiSplitsSettingsUpdated;
            splitsSettings.SplitsRemoved += SplitEditor_SplitsRemoved;
            splitsSettings.SplitsAdded += new MultiSplitsSettingsControl.SplitsAddedEventHandler(SplitEditor_SplitsAdded);
            TitleText = str;
            // The control is attached before FillSplitsSettings runs, and Height is read
            // afterwards, so the page matches the control's bottom edge after filling. With a y of
            // 24 and a filled control height of 200, Height becomes 224.
            Controls.Add(splitsSettings);
            splitsSettings.FillSplitsSettings();
            Height = splitsSettings.Bottom;
        }
        /// <summary>
        /// The entry point. It visits EditableProperties in order and keeps keys that name a public
        /// property of the object's type whose Browsable attribute is true; every such config that
        /// lists Create_Base_On_Object is collected. The first match creates the first page. It
        /// returns null when nothing matches, otherwise the list from CreateSplitsSettingsTabPages,
        /// which can be empty.
        /// </summary>
        public static List<SplitsSettingsTabPage> CreateSplitsSettingsTabPageIfNeeded(BaseObject localSelectedObject, ChartWinControl chartWinControl)
        {
            var splitsSettings = new List<DrawingPropertyConfig>();
            var t = localSelectedObject.GetType();
            var splitsSettingsTab = (SplitsSettingsTabPage)null;
            foreach (string key in EditableProperties.Keys)
            {
                // Both reflection and TypeDescriptor are consulted: GetProperty checks that the
                // property exists, and the component-model descriptor supplies the Browsable
                // attribute. The "is" test guards the cast when no such attribute is reported.
                if (t.GetProperty(key) != null
                    && TypeDescriptor.GetProperties(t)[key].Attributes[typeof(BrowsableAttribute)] is BrowsableAttribute
                    && ((BrowsableAttribute)TypeDescriptor.GetProperties(t)[key].Attributes[typeof(BrowsableAttribute)]).Browsable)
                    {
                    DrawingPropertyConfig curProperty = (DrawingPropertyConfig)EditableProperties[key];
                    // A config is selected when any of its tab types is Create_Base_On_Object.
                    foreach (TabType tabType in curProperty.TabType)
                    {
                        if (tabType == TabType.Create_Base_On_Object)
                        {
                            if (splitsSettingsTab == null)
                            {
                                splitsSettingsTab = InitializeSplitsSettingsTab(localSelectedObject, chartWinControl);
                            }
                            splitsSettings.Add(curProperty);
                        }
                    }
                }
            }
            if (splitsSettingsTab != null)
            {
                return splitsSettingsTab.CreateSplitsSettingsTabPages(splitsSettings, splitsSettingsTab);
            }
            return null;
        }
        /// <summary>
        /// The factory for every page: a fixed size of 435 by 100, a transparent back, padding of 3
        /// and the theme's non-resizable normal font. CreateSplitPropertyEditor later replaces the
        /// height.
        /// </summary>
        private static SplitsSettingsTabPage InitializeSplitsSettingsTab(BaseObject localSelectedObject, ChartWinControl chartWinControl)
        {
            return new SplitsSettingsTabPage(localSelectedObject, chartWinControl)
            {
                BackColor = Color.Transparent,
                Location = new Point(0, 0),
                Size = new Size(435, 100),
                Padding = new Padding(3),
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont
            };
        }
        /// <summary>
        /// Mirrors each child horizontally for Arabic layout, using new Left = Width - child width
        /// - old Left - 3. With a Width of 435, a child width of 380 and a Left of 23, Left becomes
        /// 29. Running it again at the same width gives 23 back, so a second call at an unchanged
        /// width undoes the first. In other languages nothing moves.
        /// </summary>
        public void HandleWidthChanged()
        {
            if (GlobalFlags.IsArabic)
            {
                foreach (Control c in this.Controls)
                {
                    c.Left = this.Width - c.Width - c.Left - 3;
                }
            }
        }
        /// <summary>
        /// Relays the child's update notification outward; the null check skips raising the event
        /// when nobody has subscribed.
        /// </summary>
        private void SplitEditor_MultiSplitsSettingsUpdated()
        {
            if (SplitsSettingsTechnicalDrawingPropertiesUpdated != null)
            {
                SplitsSettingsTechnicalDrawingPropertiesUpdated();
            }
        }
        /// <summary>
        /// The sender is cast to MultiSplitsSettingsControl, and the page height follows its new
        /// bottom so that removed rows no longer leave empty space.
        /// </summary>
        private void SplitEditor_SplitsRemoved(object sender)
        {
            this.Height = ((MultiSplitsSettingsControl)sender).Bottom;
            if (SplitsRemoved != null)
            {
                SplitsRemoved();
            }
        }
        /// <summary>
        /// Additions are reported through SplitsRemoved as well, so subscribers to that event
        /// handle the page both growing and shrinking.
        /// </summary>
        private void SplitEditor_SplitsAdded(object sender)
        {
            this.Height = ((MultiSplitsSettingsControl)sender).Bottom;
            if (SplitsRemoved != null)
            {
                SplitsRemoved();
            }
        }
        /// <summary>
        /// Passed to the child control as its formatter. The value is formatted according to the
        /// chart's market rules, with "ShowPriceOnChart" as the format argument.
        /// </summary>
        private string FormatDoubleValue(double value)
        {
            return chartWinControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("ShowPriceOnChart", value);
        }
        /// <summary>
        /// The rounding hook for the child. It delegates to the data provider's market-aware
        /// rounding with the caller's preferred number of decimal places.
        /// </summary>
        private double RoundAccordingToMarket(double value, int preferredDecimalPlaces)
        {
            return chartWinControl.Chart.DataProvider.RoundAccordingToMarket(value, preferredDecimalPlaces);
        }
        /// <summary>
        /// Follows the usual designer dispose pattern. The components container is released only on
        /// an explicit dispose, and then the base page disposes its own resources, including its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        # region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only creates the empty components container; all layout is done in code elsewhere in
        /// this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
