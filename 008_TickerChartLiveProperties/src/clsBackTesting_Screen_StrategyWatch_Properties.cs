/*
 * Describes the strategy watch tab: window ID, grid layout text, row height and mode, visible
 * columns, header colors and per-column colors. The constructor sets the layout defaults and then
 * calls SetThemeColors. That method takes the header colors from ObtaRia.Main.CurrentTheme and
 * resets the column colors, so a current theme must be available whenever an instance is created.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsBackTesting_Screen_StrategyWatch_Properties : clsTabProperties
    {
        private string _WindowGUID;
        /// <summary>
        /// Overrides the clsTabProperties member with a plain backing field.
        /// </summary>
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }


        private string _IGridLayout;

        public string IGridLayout
        {
            get { return _IGridLayout; }
            set { _IGridLayout = value; }
        }

        private int _RowHeight;
        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; }
        }

        private bool _RowMode;
        public bool RowMode
        {
            get { return _RowMode; }
            set { _RowMode = value; }
        }


        private string[] _VisibleColumns;
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
        }



        private Color _Header_BackColor1;
        /// <summary>
        /// XmlSerializer uses Common.clsXMLColor as the element type for this Color value, and the
        /// same applies to the other two header colors.
        /// </summary>
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public Color Header_BackColor1
        {
            get { return _Header_BackColor1; }
            set { _Header_BackColor1 = value; }
        }

        private Color _Header_BackColor2;
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public Color Header_BackColor2
        {
            get { return _Header_BackColor2; }
            set { _Header_BackColor2 = value; }
        }
        private Color _Header_ForeColor;
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public Color Header_ForeColor
        {
            get { return _Header_ForeColor; }
            set { _Header_ForeColor = value; }
        }

        private clsMarketWatchColumnsColors _ColumnsColors;
        public clsMarketWatchColumnsColors ColumnsColors
        {
            get { return _ColumnsColors; }
            set { _ColumnsColors = value; }
        }



        public clsBackTesting_Screen_StrategyWatch_Properties()
        {
            WindowGUID = "";
            IGridLayout = "";
            // Row height 21 and row mode on apply to new instances; saved values replace them
            // after construction.
            RowHeight = 21;
            RowMode = true;

            VisibleColumns = new string[] {  "Column_Symbol",
                "Column_StrategyOrAlertTag",
                "Column_StartDate",
                "Column_EndDate", 

                "Column_ClosedTransactionsCount",
                "Column_OpenedTransactionsCount",

                "Column_AllTransactionsCount" ,
                "Column_TotalProfit" };

            // Called last so the theme colors follow the other defaults. Because the method is
            // virtual, an override in a derived class runs before that class's own constructor
            // body.
            SetThemeColors();
        }

        /// <summary>
        /// Runs the base theme step first, then copies the three header colors from the current
        /// theme. It then swaps in a new clsMarketWatchColumnsColors, discarding any column colors
        /// set before the call.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            Header_BackColor1 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor1;
            Header_BackColor2 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor2;
            Header_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Header_ForeColor;

            ColumnsColors = new clsMarketWatchColumnsColors();
        }
    }
}
