/*
 * Builds a settings tab that edits the text-related properties of a chart drawing object, which it
 * finds by reflection. The static factory walks the shared editable-property table and keeps only
 * properties the object has and marks browsable. It creates the page at the first text or
 * alignment match and stacks editors down a running y offset passed by ref. Font editors are
 * placed as they are found; alignment editors are collected and placed after them. Each editor's
 * change event writes its value back onto the selected object and then raises
 * TextPropertiesUpdatedFired.
 */
using ChartControl4.Views.Controls.CustomControls.TextSettings;
using ChartControl4.Views.Controls.CustomControls.TextAlignementSettings;
using Common.Lang;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomTabControl;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using TickerChartLib;
using Common;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class TextTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {

        public delegate void TextObjectPropertiesUpdatedEventHandler();
        /// <summary>
        /// Raised after every edit has been applied to the object; it carries no arguments, so
        /// subscribers must read the new state from the object itself.
        /// </summary>
        public event TextObjectPropertiesUpdatedEventHandler TextPropertiesUpdatedFired;

        /// <summary>
        /// Read to fill the editors and written by both change handlers; it is assigned after
        /// InitDesigner runs, so InitDesigner cannot use it.
        /// </summary>
        BaseObject selectedObject;
        CustomPanel mainPanel = null;
        /// <summary>
        /// yMargin is the vertical gap used between editor groups; xMargin is the left indent of
        /// every editor.
        /// </summary>
        int yMargin = 4;
        int xMargin = 24;
        private IContainer components = null;

        public TextTabPage(BaseObject baseObject)
        {
            InitializeComponent();
            InitDesigner();
            selectedObject = baseObject;
        }

        private void InitDesigner()
        {
            TitleText = "Text".Localize();
            mainPanel = new CustomPanel();
            mainPanel.Size = new Size(435, 452);
            mainPanel.Location = new Point(0, 1);
            Controls.Add( mainPanel);			
        }

        /// <summary>
        /// Adds one font editor at (xMargin, y) and moves y to its bottom with no gap, so
        /// consecutive font editors touch.
        /// </summary>
        public void SetupTextSettings(DrawingPropertyConfig config, ref int y)
        {
            Visible = true;
            FontMapper font = (FontMapper)ObjectUtils.GetPropertyValue(selectedObject, config.PropertyName);

            TextSettingsControl textSettingsControl = new TextSettingsControl();
            textSettingsControl.Location = new Point(xMargin, y);
            textSettingsControl.PropertyName = config.PropertyName;
            textSettingsControl.SetProperties(selectedObject);
            // The handler receives the property name back, which lets one handler serve several
            // font editors on the same object.
            textSettingsControl.TextSettingsChanged += new TextSettingsControl.TextSettingsEventHandler(TextSettingsControl_TextSettingsChanged);
            mainPanel.Controls.Add( textSettingsControl);
            y = textSettingsControl.Bottom;
        }

        private void SetupTextAlignementSettings(List<DrawingPropertyConfig> textAlignementSettings, ref int y)
        {
            // The gap is added only when font editors were placed first, so alignment editors on
            // an otherwise empty page start right at y.
            if (mainPanel.Controls.Count > 0)
            {
                y = y + yMargin;
            }

            int currentY = y;
            int margin = yMargin + 5;

            Type type = selectedObject.GetType();

            foreach (var alignement in textAlignementSettings)
            {
                // The cast holds because the factory only passes configs whose property type is
                // StringAlignment.
                var horizontalAlignment = (StringAlignment)type.GetProperty(alignement.PropertyName).GetValue(selectedObject, null);
                TextAlignementSettingsControl textAlignementSettingsControl = new TextAlignementSettingsControl();
                textAlignementSettingsControl.Title = alignement.Text;
                textAlignementSettingsControl.Location = new Point(xMargin, currentY);
                textAlignementSettingsControl.PropertyName = alignement.PropertyName;
                textAlignementSettingsControl.TextAlign = horizontalAlignment;
                textAlignementSettingsControl.SetProperties();
                textAlignementSettingsControl.TextAlignementSettingsChanged += new TextAlignementSettingsControl.TextAlignementSettingsEventHandler(TextAlignementSettingsControl_TextAlignementSettingsChanged);
                mainPanel.Controls.Add( textAlignementSettingsControl);
                currentY = textAlignementSettingsControl.Bottom + margin;
            }
            // Removes the trailing gap so y ends at the last editor's bottom: from y 50, two
            // editors of height 30 sit at 54 and 93, currentY reaches 132, and y becomes 123.
            y = currentY - margin;
        }

        /// <summary>
        /// Returns null when the object has no browsable property configured for the text or
        /// alignment tab.
        /// </summary>
        public static TextTabPage CreateTextTabPageIfNeeded(BaseObject localSelectedObject, ChartWinControl chartWinControl)
        {
            var textAlignementSettings = new List<DrawingPropertyConfig>();
            Type type = localSelectedObject.GetType();
            TextTabPage textTabPage = null;

            int y = 8;

            foreach (string item in SplitsSettingsTabPage.EditableProperties.Keys)
            {
                var properyInfo = type.GetProperty(item);
                // The attribute indexer yields the default BrowsableAttribute when a property has
                // none, so unmarked properties count as browsable.
                if (properyInfo != null && ((BrowsableAttribute)TypeDescriptor.GetProperties(type)[item].Attributes[typeof(BrowsableAttribute)]).Browsable)
                {
                    DrawingPropertyConfig dt = (DrawingPropertyConfig)SplitsSettingsTabPage.EditableProperties[item];
                    // One config may list several tab types, and each matching case runs for it.
                    foreach (var tabType in dt.TabType)
                    {
                        switch (tabType)
                        {
                            case ChartControl4.Views.Dialogs.TechnicalDrawings.TabType.Text:
                                {
                                    if (textTabPage == null)
                                    {
                                        textTabPage = InitializeTextTab(localSelectedObject);
                                    }
                                    textTabPage.SetupTextSettings(dt, ref y);
                                }
                                break;
                            case ChartControl4.Views.Dialogs.TechnicalDrawings.TabType.TextAlignement:
                                {
                                    if (textTabPage == null)
                                    {
                                        textTabPage = InitializeTextTab(localSelectedObject);
                                    }
                                    // An alignment entry of another property type still creates
                                    // the page but gets no editor.
                                    if (properyInfo.PropertyType == typeof(StringAlignment))
                                    {
                                        textAlignementSettings.Add(dt);
                                    }

                                }
                                break;
                        }
                    }
                }
            }
            // Alignment editors are added when one or more alignment properties were
            // collected.
            if (textAlignementSettings.Count > 0 && textTabPage!=null)
            {
                textTabPage.SetupTextAlignementSettings(textAlignementSettings, ref y);
            }

            // The page height follows the stacked content plus 20: one 60-pixel font editor placed
            // at 8 leaves y at 68, giving a height of 88.
            if (textTabPage != null) textTabPage.Height = y + 20;

            return textTabPage;
        }

        private static TextTabPage InitializeTextTab(BaseObject localSelectedObject)
        {
            // The starting height of 100 is a placeholder; the factory replaces it once every
            // editor has been placed.
            return new TextTabPage(localSelectedObject)
            {
                BackColor = Color.Transparent,
                Padding = new Padding(3),
                Location = new Point(0, 0),
                Size = new Size(435, 100),
                Font = Main.CurrentTheme.NormalFont.NonResizableFont
            };
        }

        /// <summary>
        /// Stretches the panel to the page and, for right-to-left layout, mirrors each control by
        /// its current position: with width 435, a 200-wide control at 24 moves to 211.
        /// </summary>
        public void HandleWidthChanged()
        {
            mainPanel.Width = Width;
            if (GlobalFlags.IsArabic)
            {
                foreach (Control control in mainPanel.Controls)
                {
                    control.Left = mainPanel.Width - control.Width - control.Left - 1;
                }
            }
        }

        private void TextSettingsControl_TextSettingsChanged(object sender, string propertyName)
        {
            // The brush is changed in place; only the font is replaced with a new object.
            var brush = ((FontMapper)ObjectUtils.GetPropertyValue(selectedObject, propertyName)).TextBrush;

            var font = (FontMapper)ObjectUtils.GetPropertyValue(selectedObject, propertyName);

            TextSettingsControl ctrl = (TextSettingsControl)sender;
            brush.Color = ctrl.TextColor;
            // Size and style are checked separately, and the style check reads the font that the
            // size step may just have replaced, so both changes apply together.
            if (font.TextFont.Size != ctrl.TextSize)
            {
                // The rebuilt font is always in pixel units, whatever unit the previous font used.
                font.TextFont = new Font(font.TextFont.FontFamily, ctrl.TextSize, font.TextFont.Style, GraphicsUnit.Pixel);
            }
            if (font.TextFont.Style != ctrl.TextStyle)
            {
                font.TextFont = new Font(font.TextFont.FontFamily, font.TextFont.Size, ctrl.TextStyle, GraphicsUnit.Pixel);
            }
            font.LineAlignment = ctrl.VerticalAlign;
            font.Alignment = ctrl.HorizontalAlign;
            HandleTextObjectPropertiesUpdated();
        }

        private void TextAlignementSettingsControl_TextAlignementSettingsChanged(object sender, string propertyName)
        {
            Type type = selectedObject.GetType();
            TextAlignementSettingsControl ctrl = (TextAlignementSettingsControl)sender;
            // Writes the alignment back by reflection under the name the editor reports.
            type.GetProperty(propertyName).SetValue(selectedObject, ctrl.TextAlign, null);
            HandleTextObjectPropertiesUpdated();
        }

        private void HandleTextObjectPropertiesUpdated()
        {
            // With no subscribers the event is skipped, so editing works on a page nobody listens
            // to.
            if (TextPropertiesUpdatedFired != null)
            {
                TextPropertiesUpdatedFired();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the panel and editors belong to the
            // control tree that base.Dispose handles.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the container that Dispose releases; the visible layout is built in
        /// InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
