/*
 * Controls what paper trading draws on charts: which of trades, transactions, orders, positions
 * and smart orders appear, and whether instant order placement is on. It also sets how lines
 * extended to the left are styled and where orders sit horizontally, given as a percentage. The
 * constructor turns every display flag on, leaves instant placement off, sets the extended lines
 * to a dashed style of width 1 and places orders at 5.
 */
using System;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold Smart VT PRO Drawings needed info
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_PaperTrading_DrawingsInfo

    {
        private bool _ShowAllTradesOnChart;
        private bool _ShowTransactionsOnChart;
        private bool _ShowOrdersOnChart;
        /// <summary>
        /// The only flag in this group that the constructor leaves false, so instant placement
        /// stays off until it is turned on.
        /// </summary>
        private bool _InstantOrderPlacement;
        private bool _ShowPositionsOnChart;
        private bool _ShowSmartOrdersOnChart;

        private bool _ExtendLinesLeft;
        /// <summary>
        /// A System.Drawing.Drawing2D enum, written to XML by member name, so a stored value must
        /// name an existing DashStyle member to load.
        /// </summary>
        private DashStyle _ExtendLinesLeftDashStyle;
        private int _ExtendLinesLeftWidth;

        /// <summary>
        /// A plain int with no range check in this class; 5 is only the starting value, and any
        /// int, including values below 0 or above 100, is accepted.
        /// </summary>
        private int _ChartOrderXLocationPercentage;

        //-------- For All Trades on Charts --------------
        public bool ShowAllTradesOnChart
        {
            get { return _ShowAllTradesOnChart; }
            set { _ShowAllTradesOnChart = value; }
        }
        public bool ShowTransactionsOnChart
        {
            get { return _ShowTransactionsOnChart; }
            set { _ShowTransactionsOnChart = value; }
        }
        public bool ShowOrdersOnChart
        {
            get { return _ShowOrdersOnChart; }
            set { _ShowOrdersOnChart = value; }
        }
        public bool InstantOrderPlacement
        {
            get { return _InstantOrderPlacement; }
            set { _InstantOrderPlacement = value; }
        }
        public bool ShowPositionsOnChart
        {
            get { return _ShowPositionsOnChart; }
            set { _ShowPositionsOnChart = value; }
        }
        public bool ShowSmartOrdersOnChart
        {
            get { return _ShowSmartOrdersOnChart; }
            set { _ShowSmartOrdersOnChart = value; }
        }


        //-------- For Extend Lines Left ---------------

        public bool ExtendLinesLeft
        {
            get { return _ExtendLinesLeft; }
            set { _ExtendLinesLeft = value; }
        }
        public DashStyle ExtendLinesLeftDashStyle
        {
            get { return _ExtendLinesLeftDashStyle; }
            set { _ExtendLinesLeftDashStyle = value; }
        }
        public int ExtendLinesLeftWidth
        {
            get { return _ExtendLinesLeftWidth; }
            set { _ExtendLinesLeftWidth = value; }
        }

        //-------- For Draw Order on Left Percentage ---------------
        public int ChartOrderXLocationPercentage
        {
            get { return _ChartOrderXLocationPercentage; }
            set { _ChartOrderXLocationPercentage = value; }
        }




        public clsApplicationProperties_PaperTrading_DrawingsInfo()
        {

            ShowAllTradesOnChart = true;
            InstantOrderPlacement = false;
            ShowTransactionsOnChart = true;
            ShowOrdersOnChart = true;
            ShowPositionsOnChart = true;
            ShowSmartOrdersOnChart = true;

            ExtendLinesLeft = true;
            // Dash and width 1 are the defaults for a new instance; values from a saved file
            // replace them after construction.
            ExtendLinesLeftDashStyle = DashStyle.Dash;
            ExtendLinesLeftWidth = 1;

            ChartOrderXLocationPercentage = 5;
        }
    }
}
