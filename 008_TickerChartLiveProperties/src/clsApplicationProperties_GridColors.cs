/*
 * Holds the colours and gridline flags for a data grid as a serializable settings object:
 * background pairs and font colours for default, up, down and price columns, highlight,
 * selected-row and price-direction colours, and gridline visibility and colour. The constructor
 * only turns on the four boolean flags, so every colour starts as Color.Empty until SetThemeColors
 * copies the current theme in or deserialization supplies values. Each Color member names
 * clsXMLColor as the type the XML serializer uses for it, while the flags are written as plain
 * booleans. Because the serializer uses property names as element names, renaming a property
 * changes the saved XML.
 */
using Common;
using System;
using System.Drawing;
using System.Xml.Serialization;
using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_GridColors
    {

        /// <summary>
        /// First of two background colours for default columns; SetThemeColors fills the pair from
        /// the theme's Grid_DefaultColumnBackColor1 and Grid_DefaultColumnBackColor2, and the up,
        /// down and price groups below follow the same Color1, Color2, FontColor pattern.
        /// </summary>
        Color defaultColumnColor1;

        /// <summary>
        /// Type tells the serializer to handle this member as clsXMLColor instead of
        /// System.Drawing.Color, whose public properties are read-only; every colour property
        /// repeats this attribute, and a new colour property needs it too to be written the same
        /// way.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DefaultColumnColor1
        {
            get { return defaultColumnColor1; }
            set { defaultColumnColor1 = value; }
        }

        Color defaultColumnColor2;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DefaultColumnColor2
        {
            get { return defaultColumnColor2; }
            set { defaultColumnColor2 = value; }
        }

        Color defaultColumnFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DefaultColumnFontColor
        {
            get { return defaultColumnFontColor; }
            set { defaultColumnFontColor = value; }
        }



        Color upColumnColor1;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color UpColumnColor1
        {
            get { return upColumnColor1; }
            set { upColumnColor1 = value; }
        }

        Color upColumnColor2;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color UpColumnColor2
        {
            get { return upColumnColor2; }
            set { upColumnColor2 = value; }
        }

        Color upColumnFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color UpColumnFontColor
        {
            get { return upColumnFontColor; }
            set { upColumnFontColor = value; }
        }



        Color downColumnColor1;
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DownColumnColor1
        {
            get { return downColumnColor1; }
            set { downColumnColor1 = value; }
        }

        Color downColumnColor2;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DownColumnColor2
        {
            get { return downColumnColor2; }
            set { downColumnColor2 = value; }
        }

        Color downColumnFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color DownColumnFontColor
        {
            get { return downColumnFontColor; }
            set { downColumnFontColor = value; }
        }



        Color priceColumnColor1;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color PriceColumnColor1
        {
            get { return priceColumnColor1; }
            set { priceColumnColor1 = value; }
        }

        Color priceColumnColor2;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color PriceColumnColor2
        {
            get { return priceColumnColor2; }
            set { priceColumnColor2 = value; }
        }

        Color priceColumnFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color PriceColumnFontColor
        {
            get { return priceColumnFontColor; }
            set { priceColumnFontColor = value; }
        }

        /// <summary>
        /// Starts true from the constructor and has no theme counterpart, so SetThemeColors leaves
        /// it as it is; it is serialized as a plain boolean.
        /// </summary>
        bool isHighlightEnabled;

        public bool IsHighlightEnabled
        {
            get { return isHighlightEnabled; }
            set { isHighlightEnabled = value; }
        }

        Color highlightUpBackColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color HighlightUp_BackColor
        {
            get { return highlightUpBackColor; }
            set { highlightUpBackColor = value; }
        }

        Color highlightUpFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color HighlightUp_FontColor
        {
            get { return highlightUpFontColor; }
            set { highlightUpFontColor = value; }
        }

        Color highlightDownBackColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color HighlightDown_BackColor
        {
            get { return highlightDownBackColor; }
            set { highlightDownBackColor = value; }
        }

        Color highlightDownFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color HighlightDown_FontColor
        {
            get { return highlightDownFontColor; }
            set { highlightDownFontColor = value; }
        }

        /// <summary>
        /// The public property is spelled UseGridSelectionCutomSettings while this field is not;
        /// the property spelling is the XML element name, so changing it stops saved values for
        /// this flag from loading back.
        /// </summary>
        bool useGridSelectionCustomSettings;

        public bool UseGridSelectionCutomSettings
        {
            get { return useGridSelectionCustomSettings; }
            set { useGridSelectionCustomSettings = value; }
        }

        /// <summary>
        /// The three selected-row colours (back, font, border) come from the theme's
        /// Grid_SelectedRow_* values, and SetThemeColors overwrites them without checking
        /// UseGridSelectionCutomSettings.
        /// </summary>
        Color selectedRowBackColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color SelectedRow_BackColor { get { return selectedRowBackColor; } set { selectedRowBackColor = value; } }

        Color selectedRowFontColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color SelectedRow_FontColor { get { return selectedRowFontColor; } set { selectedRowFontColor = value; } }

        Color selectedRowBorderColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color SelectedRow_BorderColor { get { return selectedRowBorderColor; } set { selectedRowBorderColor = value; } }

        /// <summary>
        /// Filled from the theme's Grid_Price_Up_FontColor, a font colour rather than a back
        /// colour; PriceDownColor pairs with it from Grid_Price_Down_FontColor.
        /// </summary>
        private Color priceUpColor;
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color PriceUpColor
        {
            get { return priceUpColor; }
            set { priceUpColor = value; }
        }

        private Color priceDownColor;
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color PriceDownColor
        {
            get { return priceDownColor; }
            set { priceDownColor = value; }
        }

        /// <summary>
        /// True from the constructor; SetThemeColors sets the vertical gridline colour but not this
        /// flag, so it keeps whatever value was set or loaded.
        /// </summary>
        private bool showVerticalGridlines;

        public bool ShowVerticalGridlines
        {
            get { return showVerticalGridlines; }
            set { showVerticalGridlines = value; }
        }

        private Color verticalGridlinesColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color VerticalGridlinesColor
        {
            get { return verticalGridlinesColor; }
            set { verticalGridlinesColor = value; }
        }



        /// <summary>
        /// Unlike the vertical flag, this one is overwritten by SetThemeColors from the theme's
        /// Grid_Gridlines_ShowHorizontalLine, so a value set here is replaced whenever theme
        /// colours are applied.
        /// </summary>
        private bool showHorizontalGridlines;

        public bool ShowHorizontalGridlines
        {
            get { return showHorizontalGridlines; }
            set { showHorizontalGridlines = value; }
        }

        private Color horizontalGridlinesColor;

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color HorizontalGridlinesColor
        {
            get { return horizontalGridlinesColor; }
            set { horizontalGridlinesColor = value; }
        }

        /// <summary>
        /// Copies the colours of ObtaRia.Main.CurrentTheme over the user's values. Call it
        /// after a theme change, or when no saved settings exist. Every colour property is
        /// overwritten.
        /// </summary>
        public void SetThemeColors()
        {
            
            // Each assignment goes through the public setter and reads ObtaRia.Main.CurrentTheme
            // afresh; the 23 colour properties are covered in the same group order as their
            // declarations.
            DefaultColumnColor1 = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            DefaultColumnColor2 = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2;
            DefaultColumnFontColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            
            UpColumnColor1 = ObtaRia.Main.CurrentTheme.Grid_UpColumnBackColor1;
            UpColumnColor2 = ObtaRia.Main.CurrentTheme.Grid_UpColumnBackColor2;
            UpColumnFontColor = ObtaRia.Main.CurrentTheme.Grid_UpColumnFontColor;
            
            DownColumnColor1 = ObtaRia.Main.CurrentTheme.Grid_DownColumnBackColor1;
            DownColumnColor2 = ObtaRia.Main.CurrentTheme.Grid_DownColumnBackColor2;
            DownColumnFontColor = ObtaRia.Main.CurrentTheme.Grid_DownColumnFontColor;
            
            PriceColumnColor1 = ObtaRia.Main.CurrentTheme.Grid_PriceColumnBackColor1;
            PriceColumnColor2 = ObtaRia.Main.CurrentTheme.Grid_PriceColumnBackColor2;
            PriceColumnFontColor = ObtaRia.Main.CurrentTheme.Grid_PriceColumnFontColor;
            
            HighlightUp_BackColor = ObtaRia.Main.CurrentTheme.Grid_Highlight_Up_BackColor;
            HighlightUp_FontColor = ObtaRia.Main.CurrentTheme.Grid_Highlight_Up_FontColor;
            
            HighlightDown_BackColor = ObtaRia.Main.CurrentTheme.Grid_Highlight_Down_BackColor;           
            HighlightDown_FontColor = ObtaRia.Main.CurrentTheme.Grid_Highlight_Down_FontColor;
            
            SelectedRow_BackColor = ObtaRia.Main.CurrentTheme.Grid_SelectedRow_BackColor;            
            SelectedRow_FontColor = ObtaRia.Main.CurrentTheme.Grid_SelectedRow_FontColor;            
            SelectedRow_BorderColor = ObtaRia.Main.CurrentTheme.Grid_SelectedRow_BorderColor;
            
            PriceUpColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
            PriceDownColor = ObtaRia.Main.CurrentTheme.Grid_Price_Down_FontColor;
            
            VerticalGridlinesColor = ObtaRia.Main.CurrentTheme.Grid_Gridlines_Vertical_Color;
            HorizontalGridlinesColor = ObtaRia.Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
            // The only non-colour value taken from the theme; IsHighlightEnabled,
            // UseGridSelectionCutomSettings and ShowVerticalGridlines keep their values.
            ShowHorizontalGridlines = ObtaRia.Main.CurrentTheme.Grid_Gridlines_ShowHorizontalLine;
        }

        /// <summary>
        /// XmlSerializer runs this constructor before assigning the elements it finds, so a flag
        /// missing from a saved file stays true and a missing colour stays Color.Empty.
        /// </summary>
        public clsApplicationProperties_GridColors()
        {
            this.IsHighlightEnabled = true;
            this.UseGridSelectionCutomSettings = true;
            this.ShowVerticalGridlines = true;
            this.ShowHorizontalGridlines = true;
        }
    }
}
