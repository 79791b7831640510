/*
 * Holds the settings for one editable drawing property: its property name, display text, the tab
 * types it belongs to, the tab types it conflicts with, an optional tag and a PenMapper.
 * Single-tab constructors wrap the value in a one-element array, so single and multiple tabs are
 * stored the same way.
 */
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace ChartControl4.Views.Dialogs.TechnicalDrawings
{
    public class DrawingPropertyConfig
    {
        /// <summary>
        /// No constructor sets this; it stays null until assigned.
        /// </summary>
        public PenMapper PenMapper { get; set; }
        public string PropertyName { get; set; }
        public string Text { get; set; }
        public TabType[] TabType { get; set; }
        public TabType[] ConflictTabTypes { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// With exactly three arguments, C# picks this overload over the one with optional
        /// parameters. The result is the same except that Tag is never assigned.
        /// </summary>
        public DrawingPropertyConfig(string propertyName,
                                     string text,
                                     TabType types)
        {
            PropertyName = propertyName;
            Text = text;
            TabType = new[] { types };
            ConflictTabTypes = null;
        }

        public DrawingPropertyConfig(string propertyName,
                                     string text,
                                     TabType types,
                                     TabType[] conflictTabs = null,
                                     object tag = null)
        {
            PropertyName = propertyName;
            Text = text;
            TabType = new[] { types };
            ConflictTabTypes = conflictTabs;
            Tag = tag;
        }

        public DrawingPropertyConfig(string propertyName,
                                     string text,
                                     TabType[] types)
        {
            PropertyName = propertyName;
            Text = text;
            // The caller's array is stored by reference, so later changes to it show through
            // TabType.
            TabType = types;
            ConflictTabTypes = null;
        }

        public DrawingPropertyConfig(string propertyName,
                                     string text,
                                     TabType[] types,
                                     TabType[] conflictTabs = null,
                                     object tag = null)
        {
            PropertyName = propertyName;
            Text = text;
            TabType = types;
            ConflictTabTypes = conflictTabs;
            Tag = tag;
        }
    }
}
