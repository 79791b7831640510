/*
 * Carries the display settings of one chart series and converts them to and from the attributes of
 * a single XML element. The settings cover the series' area, formula and series indices, a deleted
 * flag, and line colors, width, dash, render, bar-stick and dot values. They also hold the value,
 * fill flag, region text, color, width and dash of a horizontal line. WriteToXml opens an element
 * named by the caller, writes each of the twenty properties as an attribute through
 * Common.ConversionUtils, and closes it. ReadFromXml reads the same attribute names from the
 * element the reader is on, treating IsLineOneColor and BarStickType as optional so that XML
 * lacking them still loads.
 */
using TickerChartLib;
using Common;
using System.Xml;
using TickerChartInd;

namespace ChartControl4.Indicators
{
    /// <summary>
    /// A plain mutable holder: setters do no checking, and the indices are not validated against
    /// any chart or formula list.
    /// </summary>
    public class clsSeriesInfo
    {
        private int areaIndex;
        public int AreaIndex
        {
            get { return areaIndex; }
            set { areaIndex = value; }
        }

        private int formulaIndex;
        public int FormulaIndex
        {
            get { return formulaIndex; }
            set { formulaIndex = value; }
        }

        private int seriesIndex;
        public int SeriesIndex
        {
            get { return seriesIndex; }
            set { seriesIndex = value; }
        }

        /// <summary>
        /// Stored and persisted like any other property; nothing in this class acts on it.
        /// </summary>
        private bool isDeleted;
        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        private int lineColor;
        public int LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        private bool isLineSameColor;
        public bool IsLineSameColor
        {
            get { return isLineSameColor; }
            set { isLineSameColor = value; }
        }

        /// <summary>
        /// Unlike the other properties, this one is not set by the full constructor and may be
        /// absent from the XML.
        /// </summary>
        private bool isLineOneColor;
        public bool IsLineOneColor
        {
            get { return isLineOneColor; }
            set { isLineOneColor = value; }
        }

        private int lineUpColor;
        public int LineUpColor
        {
            get { return lineUpColor; }
            set { lineUpColor = value; }
        }

        private int lineDownColor;
        public int LineDownColor
        {
            get { return lineDownColor; }
            set { lineDownColor = value; }
        }

        private int lineWidth;
        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        private int lineDashStyle;
        public int LineDashStyle
        {
            get { return lineDashStyle; }
            set { lineDashStyle = value; }
        }

        private int lineRenderType;
        public int LineRenderType
        {
            get { return lineRenderType; }
            set { lineRenderType = value; }
        }

        private int barStickType;
        public int BarStickType
        {
            get { return barStickType; }
            set { barStickType = value; }
        }

        private int lineDot;
        public int LineDot
        {
            get { return lineDot; }
            set { lineDot = value; }
        }

        private double hLineValue;
        public double HLineValue
        {
            get { return hLineValue; }
            set { hLineValue = value; }
        }

        private bool hLineFill;
        public bool HLineFill
        {
            get { return hLineFill; }
            set { hLineFill = value; }
        }

        /// <summary>
        /// Kept as raw text and never converted, on write or on read.
        /// </summary>
        private string hLineRgn;
        public string HLineRgn
        {
            get { return hLineRgn; }
            set { hLineRgn = value; }
        }

        private int hLineColor;
        public int HLineColor
        {
            get { return hLineColor; }
            set { hLineColor = value; }
        }

        private int hLineWidth;
        public int HLineWidth
        {
            get { return hLineWidth; }
            set { hLineWidth = value; }
        }

        private int hLineDashStyle;
        public int HLineDashStyle
        {
            get { return hLineDashStyle; }
            set { hLineDashStyle = value; }
        }

        /// <summary>
        /// Leaves every property at its default (zero, false or null); this is the instance to
        /// create before calling ReadFromXml.
        /// </summary>
        public clsSeriesInfo()
        {
        }

        /// <summary>
        /// Assigns through the properties in one call; IsLineOneColor is not a parameter, so it
        /// stays false on an object built this way.
        /// </summary>
        public clsSeriesInfo(int areaIndex, int formulaIndex, int seriesIndex, bool isDeleted, int lineColor,
            bool isLineSameColor, int lineUpColor, int lineDownColor, int lineWidth, int lineDashStyle, int lineRenderType,
            int barStickType, int lineDot, double hLineValue, bool hLineFill, string hLineRgn, int hLineColor, int hLineWidth, int hLineDashStyle)
        {
            AreaIndex = areaIndex;
            FormulaIndex = formulaIndex;
            SeriesIndex = seriesIndex;

            IsDeleted = isDeleted;

            LineColor = lineColor;
            IsLineSameColor = isLineSameColor;
            LineUpColor = lineUpColor;
            LineDownColor = lineDownColor;

            LineWidth = lineWidth;
            LineDashStyle = lineDashStyle;
            LineRenderType = lineRenderType;
            BarStickType = barStickType;
            LineDot = lineDot;

            HLineValue = hLineValue;
            HLineFill = hLineFill;
            HLineRgn = hLineRgn;
            HLineColor = hLineColor;

            HLineWidth = hLineWidth;
            HLineDashStyle = hLineDashStyle;
        }

        /// <summary>
        /// Emits one self-contained element; the writer must be at a point where an element is
        /// allowed, and the caller's node name lets the same data appear under different element
        /// names.
        /// </summary>
        public void WriteToXml(XmlWriter xml, string node)
        {
            xml.WriteStartElement(node);

            xml.WriteAttributeString("AreaIndex", Common.ConversionUtils.ToString(AreaIndex));
            xml.WriteAttributeString("FormulaIndex", Common.ConversionUtils.ToString(FormulaIndex));
            xml.WriteAttributeString("SeriesIndex", Common.ConversionUtils.ToString(SeriesIndex));
            xml.WriteAttributeString("IsDeleted", Common.ConversionUtils.ToString(IsDeleted));
            // Written every time, even though reading tolerates its absence.
            xml.WriteAttributeString("IsLineOneColor", Common.ConversionUtils.ToString(IsLineOneColor));
            xml.WriteAttributeString("LineColor", Common.ConversionUtils.ToString(LineColor));

            xml.WriteAttributeString("IsLineSameColor", Common.ConversionUtils.ToString(IsLineSameColor));
            xml.WriteAttributeString("LineUpColor", Common.ConversionUtils.ToString(LineUpColor));
            xml.WriteAttributeString("LineDownColor", Common.ConversionUtils.ToString(LineDownColor));

            xml.WriteAttributeString("LineWidth", Common.ConversionUtils.ToString(LineWidth));
            xml.WriteAttributeString("LineDashStyle", Common.ConversionUtils.ToString(LineDashStyle));
            xml.WriteAttributeString("LineRenderType", Common.ConversionUtils.ToString(LineRenderType));
            xml.WriteAttributeString("BarStickType", Common.ConversionUtils.ToString(BarStickType));
            xml.WriteAttributeString("LineDot", Common.ConversionUtils.ToString(LineDot));

            xml.WriteAttributeString("HLineValue", Common.ConversionUtils.ToString(HLineValue));
            xml.WriteAttributeString("HLineFill", Common.ConversionUtils.ToString(HLineFill));
            // Passed through without conversion, matching the raw string read back in ReadFromXml.
            xml.WriteAttributeString("HLineRgn", HLineRgn);
            xml.WriteAttributeString("HLineColor", Common.ConversionUtils.ToString(HLineColor));

            xml.WriteAttributeString("HLineWidth", Common.ConversionUtils.ToString(HLineWidth));
            xml.WriteAttributeString("HLineDashStyle", Common.ConversionUtils.ToString(HLineDashStyle));
            // Nothing is written between start and end, so the element carries attributes only and
            // has no child content.
            xml.WriteEndElement();
        }

        /// <summary>
        /// Expects the reader to be positioned on the element. GetAttribute does not move the
        /// reader, so the caller must advance past the element, and attribute order in the XML does
        /// not matter.
        /// </summary>
        public void ReadFromXml(XmlReader xml)
        {
            // For the non-optional attributes, a missing attribute gives null from GetAttribute,
            // and the resulting value is whatever ConversionUtils returns for null.
            AreaIndex = Common.ConversionUtils.ToInt(xml.GetAttribute("AreaIndex"));
            FormulaIndex = Common.ConversionUtils.ToInt(xml.GetAttribute("FormulaIndex"));
            SeriesIndex = Common.ConversionUtils.ToInt(xml.GetAttribute("SeriesIndex"));
            IsDeleted = Common.ConversionUtils.ToBoolean(xml.GetAttribute("IsDeleted"));
            LineColor = Common.ConversionUtils.ToInt(xml.GetAttribute("LineColor"));
            IsLineSameColor = Common.ConversionUtils.ToBoolean(xml.GetAttribute("IsLineSameColor"));
            LineUpColor = Common.ConversionUtils.ToInt(xml.GetAttribute("LineUpColor"));
            LineDownColor = Common.ConversionUtils.ToInt(xml.GetAttribute("LineDownColor"));
            LineWidth = Common.ConversionUtils.ToInt(xml.GetAttribute("LineWidth"));
            LineDashStyle = Common.ConversionUtils.ToInt(xml.GetAttribute("LineDashStyle"));
            LineRenderType = Common.ConversionUtils.ToInt(xml.GetAttribute("LineRenderType"));
            LineDot = Common.ConversionUtils.ToInt(xml.GetAttribute("LineDot"));
            HLineValue = Common.ConversionUtils.ToDouble(xml.GetAttribute("HLineValue"));
            HLineFill = Common.ConversionUtils.ToBoolean(xml.GetAttribute("HLineFill"));
            // Becomes null when the attribute is missing, since GetAttribute returns null for an
            // absent name.
            HLineRgn = xml.GetAttribute("HLineRgn");
            HLineColor = Common.ConversionUtils.ToInt(xml.GetAttribute("HLineColor"));
            HLineWidth = Common.ConversionUtils.ToInt(xml.GetAttribute("HLineWidth"));
            HLineDashStyle = Common.ConversionUtils.ToInt(xml.GetAttribute("HLineDashStyle"));

            // When the attribute is absent or empty, the current value is kept: false on a fresh
            // instance, or whatever was there before on a reused one.
            if (!string.IsNullOrEmpty(xml.GetAttribute("IsLineOneColor")))
            {
                IsLineOneColor = Common.ConversionUtils.ToBoolean(xml.GetAttribute("IsLineOneColor"));
            }

            // A missing or empty attribute gives a fixed value instead of a parsed one; an element
            // with no BarStickType attribute loads with BarStickType 2, while every other field
            // comes from its attribute.
            if (!string.IsNullOrEmpty(xml.GetAttribute("BarStickType"))) //become an optional argument
            {
                BarStickType = Common.ConversionUtils.ToInt(xml.GetAttribute("BarStickType"));
            }
            else
            {
                BarStickType = 2;
            }
        }
    }
}
