/*
 * Holds how alerts are drawn on a chart: whether they show, whether their lines are extended, and
 * the dash style, width and color of those lines. The constructor sets all five, reading the line
 * color from Main.CurrentTheme at construction time.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using System.Drawing;
using System.Drawing.Drawing2D;

using ObtaRia;

namespace TickerChartLive_Properties
{    
    [Serializable]
    public class clsAlertsOnChartProperties
    {
        private bool _ShowAlertsOnChart;
        public bool ShowAlertsOnChart
        {
            get { return _ShowAlertsOnChart; }
            set { _ShowAlertsOnChart = value; }
        }

        private bool _ExtendLine;
        public bool ExtendLine
        {
            get { return _ExtendLine; }
            set { _ExtendLine = value; }
        }

        private DashStyle _LinesDashStyle;
        public DashStyle LinesDashStyle
        {
            get { return _LinesDashStyle; }
            set { _LinesDashStyle = value; }
        }
        
        private int _LinesWidth;
        public int LinesWidth
        {
            get { return _LinesWidth; }
            set { _LinesWidth = value; }
        }



        private Color _LinesColor;
        /// <summary>
        /// Color cannot be written directly by XmlSerializer, so this attribute tells it to
        /// serialize the member as Common.clsXMLColor.
        /// </summary>
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public Color LinesColor
        {
            get { return _LinesColor; }
            set { _LinesColor = value; }
        }

        #region Constructors
        public clsAlertsOnChartProperties()
        {
            ShowAlertsOnChart = true;
            ExtendLine = true;
            LinesDashStyle = DashStyle.Dash;
            // Color is a struct, so the theme color is copied once here; nothing in this class
            // refreshes it when the theme changes later.
            LinesColor = Main.CurrentTheme.AlertOnChart_LineColor;
            LinesWidth = 1;
        }
        #endregion

    }
}
