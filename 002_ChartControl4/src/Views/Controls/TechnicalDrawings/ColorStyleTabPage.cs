/*
 * Builds a tab page of editing controls for a chart drawing object's style and option properties,
 * and writes each edit straight back onto that object. The static factory walks the shared table
 * of editable property configs and keeps those the object has and does not mark non-browsable. It
 * sorts them by tab type into line, background, multi-option, numeric, risk-ratio and boolean
 * groups. It then stacks each group down a scrollable panel by passing a running y coordinate by
 * reference from one builder method to the next. Every control is wired to a handler that finds
 * the target property again by name, updates it, and raises ColorStyleObjectPropertiesUpdated. The
 * factory returns null when no property matched any group, or when a Common-tab property is found
 * on a type with no PenFigure property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using ChartControl4.Views.Controls.CustomControls.CheckedBackgroundSettings;
using ChartControl4.Views.Controls.CustomControls.CheckedTransparentSettings;
using ChartControl4.Views.Controls.CustomControls.LineSettings;
using ChartControl4.Views.Controls.CustomControls.NumericsSettings;
using ChartControl4.Views.Controls.CustomControls.RiskRatioNumericsSettings;
using ChartControl4.Views.Controls.CustomControls.GeneralSettings;
using ChartControl4.Views.Controls.CustomControls.MultiOptionsSettings;
using ChartControl4.Views.Controls.CustomControls.BooleansSettings;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using ChartControl4.Views.Controls.CustomControls.UncheckedBackgroundSettings;
using Common;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Patterns;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;
using ObtaRia;
using ArabicText = ChartControl4.FormTextLocalizer;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class ColorStyleTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {
        #region events

        /// <summary>
        /// Takes no arguments, so listeners only learn that something on the drawing object
        /// changed, not which property or what value.
        /// </summary>
        public delegate void ColorStyleObjectPropertiesUpdatedEventHandler();

        /// <summary>
        /// Raised once after each handler has written its change to the drawing object; handlers
        /// that return early on a null pen do not raise it.
        /// </summary>
        public event ColorStyleObjectPropertiesUpdatedEventHandler ColorStyleObjectPropertiesUpdated;

        #endregion events

        #region private members

        /// <summary>
        /// The drawing object being edited. Handlers read and write its properties by name, so the
        /// configs and this object must describe the same instance.
        /// </summary>
        private BaseObject _baseObject;

        /// <summary>
        /// Vertical gap in pixels between stacked rows; three times this value separates each
        /// grouped section from the one above it.
        /// </summary>
        private int _verticalMargin = 5;
        /// <summary>
        /// Left offset of the grouped section boxes; single line and background rows sit 2 pixels
        /// further right.
        /// </summary>
        private int _horizontalMargin = 23;

        /// <summary>
        /// Holds every generated control. HandleWidthChanged reads its vertical scroll bar, so
        /// content taller than the panel's capped height scrolls inside it.
        /// </summary>
        private CustomPanel _panel;

        #endregion private members

        #region constructor

        public ColorStyleTabPage(BaseObject baseObject)
        {
            InitializeComponent();

            this.InitDesigner();

            // Assigned after InitDesigner, which only builds the empty panel and does not touch
            // the object.
            _baseObject = baseObject;
        }

        #endregion constructor

        #region private methods

        private void InitDesigner()
        {
            TitleText = ArabicText.ArabizingFormText("Style", 0);

            _panel = new CustomPanel();

            _panel.Dock = DockStyle.Fill;
            // Caps the panel at the page's fixed 435-pixel width from InitializeColorStyleTab, so
            // extra height has to scroll.
            _panel.MaximumSize = new Size(435, 452);

            this.Controls.Add(_panel);
        }

        /// <summary>
        /// Stacks one row per config from y downward, each at the previous row's Bottom plus the
        /// margin. On return y is the bottom edge of the last row. For example, with y=14, rows 30
        /// high and a margin of 5, rows sit at 14 and 49, currentY ends at 84, and y becomes 79.
        /// Called only with a non-empty list; an empty one would leave y 5 pixels above where it
        /// started.
        /// </summary>
        private void CreateLineSettingsControllers(List<DrawingPropertyConfig> lineSettings, ref int y)
        {
            int x = _horizontalMargin + 2;
            int currentY = y;

            foreach (DrawingPropertyConfig settingRow in lineSettings)
            {
                LineSettingsControl lineSettingsControl = new LineSettingsControl();
                lineSettingsControl.Title = settingRow.Text;
                lineSettingsControl.Location = new Point(x, currentY);
                lineSettingsControl.PropertyName = settingRow.PropertyName;
                // The factory has already copied the object's current pen into PenMapper, so the
                // row opens showing the live values.
                lineSettingsControl.SetProperties(settingRow.PenMapper);
                // The handler gets the property name back and uses it to look the pen up again on
                // the object.
                lineSettingsControl.SettingsChanged += new LineSettingsControl.SettingsChangedEventHandler(LineSettingsControl_SettingsChanged);

                _panel.Controls.Add(lineSettingsControl);

                currentY = lineSettingsControl.Bottom + _verticalMargin;
            }

            // Removes the trailing margin so the next section measures its own gap from the last
            // row's real bottom.
            y = currentY - _verticalMargin;
        }

        /// <summary>
        /// Adds background rows grouped by kind, in the dictionary's enumeration order, with rows
        /// of one kind kept together in config order. Layout follows the same running-y rule as
        /// line rows, so y ends at the bottom of the last row placed.
        /// </summary>
        private void CreateBackgroundControllers(Dictionary<BackgroundType, List<DrawingPropertyConfig>> backgroundSettings, ref int y)
        {
            // Adds a gap only when line rows already sit on the panel, so a page with only
            // backgrounds starts exactly at the given y.
            if (_panel.Controls.Count > 0)
            {
                y = y + _verticalMargin;
            }

            int x = _horizontalMargin + 2;
            int currentY = y;

            foreach (BackgroundType type in backgroundSettings.Keys)
            {
                switch (type)
                {
                    // Plain colour and alpha brush rows, fed from ColorFill tab properties.
                    case BackgroundType.Background:
                        foreach (DrawingPropertyConfig settingRow in backgroundSettings[type])
                        {
                            BackgroundSettingsControl settingsControl = this.SetupBackgroundControl(settingRow);
                            settingsControl.Location = new Point(x, currentY);

                            _panel.Controls.Add(settingsControl);

                            currentY = settingsControl.Bottom + _verticalMargin;
                        }
                        break;
                    // Brush rows with a fill on/off toggle, fed from Fill tab properties.
                    case BackgroundType.OptionalBackground:
                        foreach (DrawingPropertyConfig settingRow in backgroundSettings[type])
                        {
                            OptionalBackgroundSettingsControl settingsControl = this.SetupOptionalBackgroundControl(settingRow);
                            settingsControl.Location = new Point(x, currentY);

                            _panel.Controls.Add(settingsControl);

                            currentY = settingsControl.Bottom + _verticalMargin;
                        }
                        break;
                    // Rows that edit an int alpha property rather than a brush, fed from
                    // Transparent tab properties.
                    case BackgroundType.Transparency:
                        foreach (DrawingPropertyConfig settingRow in backgroundSettings[type])
                        {
                            CheckedTransparentSettingsControl settingsControl = this.SetupCheckedTransparentControl(settingRow);
                            settingsControl.Location = new Point(x, currentY);

                            _panel.Controls.Add(settingsControl);

                            currentY = settingsControl.Bottom + _verticalMargin;
                        }
                        break;
                    // Pen properties shown with the optional-background control, where the toggle
                    // hides or shows the pen; fed from PenFill tab properties.
                    case BackgroundType.OptionalPenBackground:
                        foreach (DrawingPropertyConfig settingRow in backgroundSettings[type])
                        {
                            OptionalBackgroundSettingsControl settingsControl = this.SetupOptionalPenBackground(settingRow);
                            settingsControl.Location = new Point(x, currentY);

                            _panel.Controls.Add(settingsControl);

                            currentY = settingsControl.Bottom + _verticalMargin;
                        }
                        break;
                }
            }


            y = currentY - _verticalMargin;
        }

        /// <summary>
        /// The named property must hold a BrushMapper, or the cast throws. The control starts from
        /// the object's current brush values.
        /// </summary>
        private BackgroundSettingsControl SetupBackgroundControl(DrawingPropertyConfig config)
        {
            BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(_baseObject, config.PropertyName);

            BackgroundSettingsControl backgroundSettings = new BackgroundSettingsControl
            {
                Title = config.Text,
                PropertyName = config.PropertyName
            };

            backgroundSettings.SetProperties(brushMapper);
            backgroundSettings.SettingsChanged += new BackgroundSettingsControl.SettingsChangedEventHandler(BackgroundControl_SettingsChanged);

            return backgroundSettings;
        }

        private OptionalBackgroundSettingsControl SetupOptionalBackgroundControl(DrawingPropertyConfig config)
        {
            BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(_baseObject, config.PropertyName);

            OptionalBackgroundSettingsControl settingsControl = new OptionalBackgroundSettingsControl(config.Text);
            settingsControl.PropertyName = config.PropertyName;
            settingsControl.SetProperties(brushMapper);
            settingsControl.SettingsChanged += new ChartControl4.Views.Controls.CustomControls.CheckedBackgroundSettings.OptionalBackgroundSettingsControl.SettingsChangedEventHandler(OptionalBackgroundSettingsControl_SettingsChanged);

            return settingsControl;
        }

        /// <summary>
        /// The property must hold a boxed int; unboxing any other type throws InvalidCastException.
        /// </summary>
        public CheckedTransparentSettingsControl SetupCheckedTransparentControl(DrawingPropertyConfig config)
        {
            int alpha = (int)ObjectUtils.GetPropertyValue(_baseObject, config.PropertyName);

            CheckedTransparentSettingsControl settingsControl = new CheckedTransparentSettingsControl(config.Text)
            {
                PropertyName = config.PropertyName
            };

            settingsControl.SetProperties(alpha);
            settingsControl.SettingsChanged += new CheckedTransparentSettingsControl.SettingsChangedEventHandler(CheckedTransparentSettingsControl_SettingsChanged);

            return settingsControl;
        }

        /// <summary>
        /// Unlike the brush rows, this uses the pen the factory stored on the config instead of
        /// reading the property again here.
        /// </summary>
        private OptionalBackgroundSettingsControl SetupOptionalPenBackground(DrawingPropertyConfig config)
        {
            OptionalBackgroundSettingsControl settingsControl = new OptionalBackgroundSettingsControl(config.Text)
            {
                PropertyName = config.PropertyName
            };

            settingsControl.SetProperties(config.PenMapper);
            settingsControl.SettingsChanged += new ChartControl4.Views.Controls.CustomControls.CheckedBackgroundSettings.OptionalBackgroundSettingsControl.SettingsChangedEventHandler(OptionalPenBackgroundSettingsControl_SettingsChanged);

            return settingsControl;
        }

        /// <summary>
        /// Adds a titled group box 15 pixels below y and fills it with one numeric row per config.
        /// Afterwards y is the box's bottom edge, which reflects whatever height AddControl gave
        /// it.
        /// </summary>
        public void CreateNumericsController(List<DrawingPropertyConfig> numerics, ref int y)
        {
            y = y + 3 * _verticalMargin;

            GeneralSettingsControl numericSettings = new GeneralSettingsControl(ArabicText.ArabizingFormText("Values", 141));
            numericSettings.Location = new Point(_horizontalMargin, y);

            _panel.Controls.Add(numericSettings);

            Type type = _baseObject.GetType();

            foreach (DrawingPropertyConfig numericRow in numerics)
            {
                PropertyInfo propertyInfo = type.GetProperty(numericRow.PropertyName);

                // Tag must hold a decimal array; the numeric control decides how to read it.
                decimal[] setup = (decimal[])numericRow.Tag;

                // Reads through a string round trip, so any property whose text converts to a
                // decimal can be shown.
                decimal value = ConversionUtils.ToDecimal(ConversionUtils.ToString(propertyInfo.GetValue(_baseObject, null)));

                // An exact type test, so subclasses of GhostFeedObject take the generic path. This
                // type shows a value without its factor, matching its handler, which also bypasses
                // the factor.
                if (type == typeof(GhostFeedObject))
                {
                    value = ((GhostFeedObject)_baseObject).GetNumValueWithoutFactor(numericRow.PropertyName);
                }

                NumericsSettingsControl numericsControl = new NumericsSettingsControl();

                // Every other object type gets a fixed 210-pixel row; VolumeProfileObject keeps
                // the control's default width.
                if (type != typeof(VolumeProfileObject))
                {
                    numericsControl.Width = 210;
                }

                numericsControl.Title = numericRow.Text;
                numericsControl.PropertyName = numericRow.PropertyName;
                numericsControl.SetProperties(setup, value);
                numericsControl.SettingsChanged += new NumericsSettingsControl.SettingsChangedEventHandler(NumericsSettingsControl_SettingsChanged);

                numericSettings.AddControl(numericsControl);
            }

            y = numericSettings.Bottom;
        }

        /// <summary>
        /// Adds a single risk-ratio control that reads its values from the whole object instead of
        /// from a config list. It reuses the numerics change handler.
        /// </summary>
        public void CreateRiskRatioNumericsController(ref int y)
        {
            y = y + 3 * _verticalMargin;

            GeneralSettingsControl riskRatioNumericSettings = new GeneralSettingsControl(ArabicText.ArabizingFormText("Risk Ratio", 141));
            riskRatioNumericSettings.Location = new Point(_horizontalMargin, y);

            _panel.Controls.Add(riskRatioNumericSettings);

            RiskRatioNumericsSettingsControl rrsControl = new RiskRatioNumericsSettingsControl(_baseObject);
            rrsControl.SetProperties();

            rrsControl.SettingsChanged += new RiskRatioNumericsSettingsControl.SettingsChangedEventHandler(NumericsSettingsControl_SettingsChanged);

            riskRatioNumericSettings.AddControl(rrsControl);

            y = riskRatioNumericSettings.Bottom;
        }

        /// <summary>
        /// One dropdown row per config. The object supplies both the option list and the selected
        /// index for each property name.
        /// </summary>
        public void CreateMultiOptionsComboBox(List<DrawingPropertyConfig> multiOptionsComboBoxes, ref int y)
        {
            y = y + 3 * _verticalMargin;

            GeneralSettingsControl multiOplistSettings = new GeneralSettingsControl(ArabicText.ArabizingFormText("Multi Options Controls", 125));
            multiOplistSettings.Location = new Point(_horizontalMargin, y);

            _panel.Controls.Add(multiOplistSettings);

            // The control is a MultiOptionsSettingsControl despite the variable's name; its
            // changes go through HandleSelectedOptionChanged.
            foreach (DrawingPropertyConfig row in multiOptionsComboBoxes)
            {
                int selectedOption = _baseObject.GetSelectedOption(row.PropertyName);
                List<ExtendedComboBoxItem> currentOptions = _baseObject.GetOptions(row.PropertyName);

                MultiOptionsSettingsControl numericsControl = new MultiOptionsSettingsControl();

                numericsControl.Title = row.Text;
                numericsControl.PropertyName = row.PropertyName;
                numericsControl.SetProperties(currentOptions, selectedOption);
                numericsControl.SettingsChanged += new MultiOptionsSettingsControl.SettingsChangedEventHandler(MultiOptionsSettingsControl_SettingsChanged);

                multiOplistSettings.AddControl(numericsControl);
            }

            y = multiOplistSettings.Bottom;
        }

        /// <summary>
        /// One checkbox row per config, each seeded from the property's current value read as text
        /// and converted to a boolean.
        /// </summary>
        public void CreateBooleansController(List<DrawingPropertyConfig> booleans, ref int y)
        {
            y = y + 3 * _verticalMargin;

            GeneralSettingsControl booleanSettings = new GeneralSettingsControl(ArabicText.ArabizingFormText("Bolleans", 73));
            booleanSettings.Location = new Point(_horizontalMargin, y);

            _panel.Controls.Add(booleanSettings);

            Type type = _baseObject.GetType();

            foreach (DrawingPropertyConfig booleanRow in booleans)
            {
                PropertyInfo propertyInfo = type.GetProperty(booleanRow.PropertyName);

                BooleansSettingsControl booleansControl = new BooleansSettingsControl(booleanRow.Text);

                booleansControl.PropertyName = booleanRow.PropertyName;
                booleansControl.IsChecked = ConversionUtils.ToBoolean(ConversionUtils.ToString(propertyInfo.GetValue(_baseObject, null)));
                booleansControl.SettingsChanged += new BooleansSettingsControl.SettingsChangedEventHandler(BooleansSettingsControl_SettingsChanged);

                booleanSettings.AddControl(booleansControl);
            }

            y = booleanSettings.Bottom;
        }

        #endregion private methods

        #region static methods

        /// <summary>
        /// Decides whether the object needs this tab and builds it in one pass. The first loop only
        /// sorts configs into groups. The page itself is created lazily by the first line or
        /// background match, and the second phase lays out the groups in a fixed order.
        /// </summary>
        public static ColorStyleTabPage CreateColorStyleTabPageIfNeeded(BaseObject localSelectedObject)
        {
            List<DrawingPropertyConfig> lineSettings = new List<DrawingPropertyConfig>();
            Dictionary<BackgroundType, List<DrawingPropertyConfig>> backgroundSettings = new Dictionary<BackgroundType, List<DrawingPropertyConfig>>();

            List<DrawingPropertyConfig> booleans = new List<DrawingPropertyConfig>();
            List<DrawingPropertyConfig> numerics = new List<DrawingPropertyConfig>();
            List<DrawingPropertyConfig> multiOptionsComboBoxes = new List<DrawingPropertyConfig>();

            Type localSelectedObjectType = localSelectedObject.GetType();

            ColorStyleTabPage colorStyleTabPage = null;

            // Top padding of 14 pixels before the first section.
            int y = 14;

            bool riskRatioControl = false;

            #region property of interest preparation

            // Every candidate comes from the shared editable-property table, keyed by property
            // name; names the object's type lacks are skipped below.
            foreach (string propertyOfInterest in SplitsSettingsTabPage.EditableProperties.Keys)
            {
                PropertyInfo propertyInfo = localSelectedObjectType.GetProperty(propertyOfInterest);

                if (propertyInfo != null)
                {
                    // AttributeCollection returns the default BrowsableAttribute when none is
                    // declared. So only properties explicitly marked non-browsable are left out.
                    bool allowedToBrowsed = ((BrowsableAttribute)TypeDescriptor.GetProperties(localSelectedObjectType)[propertyOfInterest].Attributes[typeof(BrowsableAttribute)]).Browsable;

                    if (allowedToBrowsed)
                    {
                        DrawingPropertyConfig config = (DrawingPropertyConfig)SplitsSettingsTabPage.EditableProperties[propertyOfInterest];

                        // A config can list several tab types, so one property can land in more
                        // than one group.
                        foreach (TabType tabType in config.TabType)
                        {
                            switch (tabType)
                            {
                                // Inside the switch, continue moves on to the config's next tab
                                // type; these two kinds are not edited on this page.
                                case TabType.TextAlignement:
                                    continue;

                                case TabType.Create_Base_On_Object:
                                    continue;

                                case TabType.Common:
                                    // A Common property on a type with no PenFigure property
                                    // abandons the whole tab, dropping any page already created,
                                    // and makes the factory return null.
                                    if (localSelectedObjectType.GetProperty("PenFigure") == null)
                                    {
                                        return null;
                                    }

                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    // The property must hold a PenMapper. The config is given the
                                    // pen of the object being built now before it is queued.
                                    config.PenMapper = (PenMapper)(propertyInfo.GetValue(localSelectedObject, null));
                                    lineSettings.Add(config);
                                    break;

                                case TabType.Fill:
                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    // Each background kind's list is created on first use, so the
                                    // dictionary holds only kinds that actually have rows.
                                    if (!backgroundSettings.ContainsKey(BackgroundType.OptionalBackground))
                                    {
                                        backgroundSettings.Add(BackgroundType.OptionalBackground, new List<DrawingPropertyConfig>());
                                    }

                                    backgroundSettings[BackgroundType.OptionalBackground].Add(config);
                                    break;

                                case TabType.Transparent:
                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    if (!backgroundSettings.ContainsKey(BackgroundType.Transparency))
                                    {
                                        backgroundSettings.Add(BackgroundType.Transparency, new List<DrawingPropertyConfig>());
                                    }

                                    backgroundSettings[BackgroundType.Transparency].Add(config);
                                    break;

                                case TabType.ColorFill:
                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    if (!backgroundSettings.ContainsKey(BackgroundType.Background))
                                    {
                                        backgroundSettings.Add(BackgroundType.Background, new List<DrawingPropertyConfig>());
                                    }

                                    backgroundSettings[BackgroundType.Background].Add(config);
                                    break;

                                case TabType.PenFill:
                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    if (!backgroundSettings.ContainsKey(BackgroundType.OptionalPenBackground))
                                    {
                                        backgroundSettings.Add(BackgroundType.OptionalPenBackground, new List<DrawingPropertyConfig>());
                                    }

                                    // As with Common, the current pen is stored on the config;
                                    // SetupOptionalPenBackground reads it from there.
                                    config.PenMapper = (PenMapper)(propertyInfo.GetValue(localSelectedObject, null));
                                    backgroundSettings[BackgroundType.OptionalPenBackground].Add(config);
                                    break;

                                case TabType.MiddleLinePen:
                                    if (colorStyleTabPage == null)
                                    {
                                        colorStyleTabPage = InitializeColorStyleTab(localSelectedObject);
                                    }

                                    config.PenMapper = (PenMapper)(propertyInfo.GetValue(localSelectedObject, null));
                                    lineSettings.Add(config);
                                    break;

                                case TabType.Booleans:
                                    // Only true bool properties get a checkbox; other types tagged
                                    // as Booleans are skipped for this tab type only.
                                    if (propertyInfo.PropertyType != typeof(bool))
                                    {
                                        continue;
                                    }

                                    booleans.Add(config);
                                    break;

                                case TabType.Numerics:
                                    numerics.Add(config);
                                    break;

                                case TabType.MultiOptionsComboBoxes:
                                    multiOptionsComboBoxes.Add(config);
                                    break;

                                // Only a flag, because the risk-ratio control reads everything it
                                // needs from the object.
                                case TabType.RiskRatio:
                                    riskRatioControl = true;
                                    break;
                            }
                        }
                    }
                }
            }

            #endregion property of interest preparation

            #region creating controller from results

            // Sections are laid out in a fixed order: lines, backgrounds, multi options, numerics,
            // risk ratio, then booleans. Each one continues from the y the previous section left
            // behind.
            if (lineSettings.Count > 0)
            {
                colorStyleTabPage.CreateLineSettingsControllers(lineSettings, ref y);
            }

            if (backgroundSettings.Count > 0)
            {
                colorStyleTabPage.CreateBackgroundControllers(backgroundSettings, ref y);
            }

            if (multiOptionsComboBoxes.Count > 0)
            {
                colorStyleTabPage.CreateMultiOptionsComboBox(multiOptionsComboBoxes, ref y);
            }

            if (numerics.Count > 0)
            {
                colorStyleTabPage.CreateNumericsController(numerics, ref y);
            }

            if (riskRatioControl)
            {
                colorStyleTabPage.CreateRiskRatioNumericsController(ref y);
            }

            if (booleans.Count > 0)
            {
                colorStyleTabPage.CreateBooleansController(booleans, ref y);
            }

            #endregion creating controller from results

            // Page height is the content's bottom plus a 20-pixel margin. For example, a last
            // section ending at 300 gives a height of 320.
            if (colorStyleTabPage != null)
            {
                colorStyleTabPage.Height = y + 20;
            }

            return colorStyleTabPage;
        }

        /// <summary>
        /// Uses the fixed 435-pixel width that the panel's maximum size matches, with a placeholder
        /// height until the factory sets the final one.
        /// </summary>
        private static ColorStyleTabPage InitializeColorStyleTab(BaseObject localSelectedObject)
        {
            return new ColorStyleTabPage(localSelectedObject)
            {
                BackColor = Color.Transparent,
                Padding = new Padding(3),
                Location = new Point(0, 0),
                Size = new Size(435, 100),
                Font = Main.CurrentTheme.NormalFont.NonResizableFont
            };
        }

        #endregion static methods

        #region property setter event handler

        /// <summary>
        /// Looks the pen up again by name on every change, so the edit lands on the object's
        /// current pen instance. A null pen is ignored and no update event is raised.
        /// </summary>
        private void LineSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            PenMapper penMapper = (PenMapper)_baseObject.GetType().GetProperty(propertyName).GetValue(_baseObject, null);

            LineSettingsControl settingsControl = (LineSettingsControl)sender;

            if (penMapper == null)
            {
                return;
            }

            penMapper.Color = settingsControl.LineColor;
            penMapper.Width = settingsControl.LineSize;

            DashStyle dashStyle = DashStyle.Solid;

            // Maps the control's pattern index to a dash style: 0 solid, 1 dash, 2 dot, 3
            // dash-dot, 4 dash-dot-dot. Any other index keeps Solid.
            switch (settingsControl.LinePattern)
            {
                case 0:
                    {
                        dashStyle = DashStyle.Solid;
                        break;
                    }
                case 1:
                    {
                        dashStyle = DashStyle.Dash;
                        break;
                    }
                case 2:
                    {
                        dashStyle = DashStyle.Dot;
                        break;
                    }
                case 3:
                    {
                        dashStyle = DashStyle.DashDot;
                        break;
                    }
                case 4:
                    {
                        dashStyle = DashStyle.DashDotDot;
                        break;
                    }
            }

            penMapper.DashStyle = dashStyle;
            // Convert.ToByte throws OverflowException if the alpha is outside 0–255.
            penMapper.Alpha = Convert.ToByte(settingsControl.LineAlpha);
            // Pen visibility is stored inverted, as HidePen.
            penMapper.HidePen = !settingsControl.IsLineVisible;

            this.HandleColorStyleObjectPropertiesUpdated();
        }

        private void BackgroundControl_SettingsChanged(object sender, string propertyName)
        {
            Type type = _baseObject.GetType();

            BackgroundSettingsControl settingsControl = (BackgroundSettingsControl)sender;

            // VolumeProfileObject applies fill changes through its own method and skips the
            // generic brush write below.
            if (type == typeof(VolumeProfileObject))
            {
                ((VolumeProfileObject)_baseObject).HandleFillSettingsChanged(propertyName, settingsControl.Color, settingsControl.ColorAlpha);
                this.HandleColorStyleObjectPropertiesUpdated();
                return;
            }

            // The property must hold a non-null BrushMapper; the brush is changed in place, not
            // replaced.
            BrushMapper brushMapper = (BrushMapper)type.GetProperty(propertyName).GetValue(_baseObject, null);
            brushMapper.Color = settingsControl.Color;
            brushMapper.Alpha = (byte)(settingsControl.ColorAlpha);
            this.HandleColorStyleObjectPropertiesUpdated();
        }

        private void OptionalBackgroundSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(_baseObject, propertyName);

            OptionalBackgroundSettingsControl settingsControl = (OptionalBackgroundSettingsControl)sender;

            // The toggle only switches BrushStyle. Colour and alpha are still written while
            // unfilled, so they are ready when the fill is turned back on.
            brushMapper.BrushStyle = settingsControl.IsBackgroundFilled ? BrushMapperStyle.Filled : BrushMapperStyle.NotFilled;
            brushMapper.Color = settingsControl.BackgroundColor;
            brushMapper.Alpha = (byte)(settingsControl.BackgroundAlpha);
            this.HandleColorStyleObjectPropertiesUpdated();
        }

        private void CheckedTransparentSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            CheckedTransparentSettingsControl settingsControl = (CheckedTransparentSettingsControl)sender;

            // An unchecked box stores 0, not the slider value. For example, checked with alpha 120
            // stores 120; unchecking stores 0, and the earlier level is no longer on the object.
            int alphaLevel = settingsControl.IsBackgroundFilled ? settingsControl.Alpha : 0;

            ObjectUtils.SetPropertyValue(_baseObject, propertyName, alphaLevel);

            this.HandleColorStyleObjectPropertiesUpdated();
        }

        /// <summary>
        /// The pen counterpart of the optional-background handler: the fill toggle drives HidePen
        /// instead of a brush style. A null pen is ignored.
        /// </summary>
        private void OptionalPenBackgroundSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            PenMapper penMapper = (PenMapper)_baseObject.GetType().GetProperty(propertyName).GetValue(_baseObject, null);

            OptionalBackgroundSettingsControl settingsControl = (OptionalBackgroundSettingsControl)sender;

            if (penMapper == null)
            {
                return;
            }

            penMapper.Color = settingsControl.BackgroundColor;
            penMapper.Alpha = Convert.ToByte(settingsControl.BackgroundAlpha);
            penMapper.HidePen = !settingsControl.IsBackgroundFilled;

            this.HandleColorStyleObjectPropertiesUpdated();
        }

        /// <summary>
        /// Writes NumValue times SetFactor, converted to the property's own type. For example, 1.5
        /// with a factor of 10 becomes 15 on an int property. Convert.ChangeType rounds fractional
        /// results when the target is an integer type.
        /// </summary>
        private void NumericsSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            Type type = _baseObject.GetType();

            PropertyInfo propertyInfo = type.GetProperty(propertyName);

            NumericsSettingsControl settingsControl = (NumericsSettingsControl)sender;

            // GhostFeedObject gets the raw value without the factor, matching how
            // CreateNumericsController read it for display.
            if (type == typeof(GhostFeedObject))
            {
                ((GhostFeedObject)_baseObject).HandleNumericsSettingsChanged(propertyName, settingsControl.NumValue);
                this.HandleColorStyleObjectPropertiesUpdated();
                return;
            }

            propertyInfo.SetValue(_baseObject, Convert.ChangeType(settingsControl.NumValue * settingsControl.SetFactor, propertyInfo.PropertyType), null);
            this.HandleColorStyleObjectPropertiesUpdated();
        }

        private void MultiOptionsSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            MultiOptionsSettingsControl settingsControl = (MultiOptionsSettingsControl)sender;

            // The object decides how the chosen item maps onto its own state.
            _baseObject.HandleSelectedOptionChanged(settingsControl.SelectedItem, propertyName);

            this.HandleColorStyleObjectPropertiesUpdated();
        }

        private void BooleansSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            Type type = _baseObject.GetType();

            PropertyInfo propertyInfo = type.GetProperty(propertyName);

            BooleansSettingsControl settingsControl = (BooleansSettingsControl)sender;

            // The property must be a writable bool; the factory only adds bool-typed properties to
            // this group.
            propertyInfo.SetValue(_baseObject, settingsControl.IsChecked, null);

            this.HandleColorStyleObjectPropertiesUpdated();
        }

        /// <summary>
        /// Shared by every change handler, so each edit raises exactly one notification; the null
        /// check covers the case where no one has subscribed.
        /// </summary>
        private void HandleColorStyleObjectPropertiesUpdated()
        {
            if (ColorStyleObjectPropertiesUpdated != null)
            {
                ColorStyleObjectPropertiesUpdated();
            }
        }

        #endregion property setter event handler

        #region event handlers

        /// <summary>
        /// Keeps the panel as wide as the page. In Arabic mode it also mirrors each control
        /// horizontally, leaving room for the scroll bar when one is visible. For example, panel
        /// width 435, control width 400 and Left 23 give 435-400-23-2 = 10. Each call mirrors from
        /// the current Left, so a second call at the same width moves the controls back.
        /// </summary>
        public void HandleWidthChanged()
        {
            _panel.Width = this.Width;

            if (GlobalFlags.IsArabic == false)
                return;

            foreach (Control ctrl in _panel.Controls)
                ctrl.Left = _panel.VerticalScroll.Visible ? _panel.Width - ctrl.Width - ctrl.Left - _panel.VerticalScroll.Width - 2 : _panel.Width - ctrl.Width - ctrl.Left - 2;
        }

        #endregion event handlers

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components only tracks designer-created components; the panel and its child controls
            // are disposed through the base Control disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Component Designer generated code
    }
}
