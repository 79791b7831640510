using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Common;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of the summary rows under a grid: how many rows, their height and colour, and the
    /// cells, each of which aggregates one column with one function. A new instance has one row
    /// and no cells.
    /// </summary>
    [Serializable]
    public class clsColumnsSummaryProperties
    {
        private int mRowsCount;
        private int mRowHeight;
        private Color mBackColor;
        private bool mShowAggregationFuctionName;
        private bool mShowSummaryOnceManyRowsSelected;
        private List<ColumnsSummaryCellSettings> mSummaryCells;

        public clsColumnsSummaryProperties()
        {
            RowsCount = 1;
            RowHeight = 36;
            ShowAggregationFuctionName = true;
            ShowSummaryOnceManyRowsSelected = false;
            SummaryCells = new List<ColumnsSummaryCellSettings>();
        }

        public int RowsCount
        {
            get { return mRowsCount; }
            set { mRowsCount = value; }
        }

        public int RowHeight
        {
            get { return mRowHeight; }
            set { mRowHeight = value; }
        }

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }

        /// <summary>
        /// Draws the function's name above each value when the cell is wide enough.
        /// </summary>
        public bool ShowAggregationFuctionName
        {
            get { return mShowAggregationFuctionName; }
            set { mShowAggregationFuctionName = value; }
        }

        /// <summary>
        /// Aggregates only the selected rows while more than one row is selected.
        /// </summary>
        public bool ShowSummaryOnceManyRowsSelected
        {
            get { return mShowSummaryOnceManyRowsSelected; }
            set { mShowSummaryOnceManyRowsSelected = value; }
        }

        public List<ColumnsSummaryCellSettings> SummaryCells
        {
            get { return mSummaryCells; }
            set { mSummaryCells = value; }
        }

        /// <summary>
        /// Takes the summary's colours, and each cell's, from the current theme.
        /// </summary>
        public void SetThemeColors()
        {
            BackColor = ObtaRia.Main.CurrentTheme.ColumnsSummary_Grid_BackColor;
            foreach (ColumnsSummaryCellSettings cell in SummaryCells)
            {
                cell.SetThemeColors();
            }
        }
    }

    /// <summary>
    /// One summary cell: the column it aggregates (by name), the row it stands in, the function,
    /// and how its value is painted.
    /// </summary>
    [Serializable]
    public class ColumnsSummaryCellSettings
    {
        private string mColName;
        private int mRowIndex;
        private AggregationFunctions mUsedFunction;
        private ColumnsSummaryCellFormatting mCellFormatting;
        private string mConditionalFormattingKey;
        private Color mCellUpForeColor;
        private Color mCellDownForeColor;
        private Color mCellBackColor1;
        private Color mCellBackColor2;

        public ColumnsSummaryCellSettings()
        {
            ColName = "";
            UsedFunction = AggregationFunctions.None;
            CellFormatting = ColumnsSummaryCellFormatting.None;
            ConditionalFormattingKey = "";
            SetThemeColors();
        }

        public string ColName
        {
            get { return mColName; }
            set { mColName = value; }
        }

        public int RowIndex
        {
            get { return mRowIndex; }
            set { mRowIndex = value; }
        }

        public AggregationFunctions UsedFunction
        {
            get { return mUsedFunction; }
            set { mUsedFunction = value; }
        }

        public ColumnsSummaryCellFormatting CellFormatting
        {
            get { return mCellFormatting; }
            set { mCellFormatting = value; }
        }

        public string ConditionalFormattingKey
        {
            get { return mConditionalFormattingKey; }
            set { mConditionalFormattingKey = value; }
        }

        /// <summary>
        /// Text colour of a positive value with up/down formatting.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color CellUpForeColor
        {
            get { return mCellUpForeColor; }
            set { mCellUpForeColor = value; }
        }

        /// <summary>
        /// Text colour of a negative value with up/down formatting.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color CellDownForeColor
        {
            get { return mCellDownForeColor; }
            set { mCellDownForeColor = value; }
        }

        /// <summary>
        /// Background of a percentage bar.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color CellBackColor1
        {
            get { return mCellBackColor1; }
            set { mCellBackColor1 = value; }
        }

        /// <summary>
        /// The part of a percentage bar that the value covers.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color CellBackColor2
        {
            get { return mCellBackColor2; }
            set { mCellBackColor2 = value; }
        }

        /// <summary>
        /// Set while painting when the value does not fit the cell; not saved.
        /// </summary>
        [XmlIgnore]
        public bool ContentExceedsCellBounds { get; set; }

        public void SetThemeColors()
        {
            CellUpForeColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
            CellDownForeColor = ObtaRia.Main.CurrentTheme.Grid_Price_Down_FontColor;
            CellBackColor1 = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
            CellBackColor2 = ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor;
        }
    }
}
