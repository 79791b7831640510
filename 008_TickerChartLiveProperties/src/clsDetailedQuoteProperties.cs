/*
 * Stores the settings of one detailed-quote tab: its window GUID, auto-link colour, title and
 * symbol, the visible and essential column lists, the grid column count, and flags for panels such
 * as chart, note, bid/ask, price range, ratios, financials and market depth. It derives from
 * clsTabProperties and overrides WindowGUID with a plain backing field. The VisibleColumns setter
 * is the only member with logic: it rewrites four column names in the incoming array before
 * storing it. The constructor fills both column lists and the panel flags, writing the visible
 * list straight to its field.
 */
using System;
using Common;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsDetailedQuoteProperties : clsTabProperties
    {
        string windowGUID;

        public override string WindowGUID
        {
            get { return windowGUID; }
            set { windowGUID = value; }
        }

        /// <summary>
        /// Starts as AutoLinkColor.None from the constructor.
        /// </summary>
        AutoLinkColor autoLink;

        public AutoLinkColor AutoLink
        {
            get
            {

                return autoLink;
            }
            set { autoLink = value; }
        }


        string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        string symbol;


        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

      

        string[] visibleColumns;


        public string[] VisibleColumns
        {
            get
            {
                return visibleColumns;
            }
            set
            {
                // Array.IndexOf is case-sensitive and finds only the first match, so
                // ["SYMBOL","Bid","Ask","Bid"] becomes ["SYMBOL","Buy","Sell","Bid"]; the incoming
                // array is changed in place, so the caller sees the new names too, and a null
                // value makes Array.IndexOf throw ArgumentNullException.
                int index;
                index = Array.IndexOf(value, "Bid");
                if ((index > -1))
                    value[index] = "Buy";
                index = Array.IndexOf(value, "Ask");
                if ((index > -1))
                    value[index] = "Sell";
                index = Array.IndexOf(value, "Depth.Bid");
                if ((index > -1))
                    value[index] = "Depth.Buy";
                index = Array.IndexOf(value, "Depth.Ask");
                if ((index > -1))
                    value[index] = "Depth.Sell";
                // The same array reference is kept, so later changes to it by the caller show up
                // here.
                this.visibleColumns = value;
            }
        }

        string[] essentialColumns;

        /// <summary>
        /// Unlike VisibleColumns, this setter stores the array as given with no renaming.
        /// </summary>
        public string[] EssentialColumns
        {
            get { return essentialColumns; }
            set { essentialColumns = value; }
        }
    
        int numberOfGridColumns;

   
        /// <summary>
        /// Stored without a range check; the constructor starts it at 2.
        /// </summary>
        public int NumberOfGridColumns
        {
            get { return numberOfGridColumns; }
            set { numberOfGridColumns = value; }
        }

        bool isChartShown;
        public bool IsChartShown
        {
            get { return isChartShown; }
            set { isChartShown = value; }
        }

        bool isExtraFieldsShown;


        public bool IsExtraFieldsShown
        {
            get { return isExtraFieldsShown; }
            set { isExtraFieldsShown = value; }
        }

        bool isFinancialIndicatorsExtraFieldsShown;

        public bool IsFinancialIndicatorsExtraFieldsShown
        {
            get { return isFinancialIndicatorsExtraFieldsShown; }
            set { isFinancialIndicatorsExtraFieldsShown = value; }
        }

        bool isNoteShown;


        public bool IsNoteShown
        {
            get { return isNoteShown; }
            set { isNoteShown = value; }
        }


        bool isBidAskShown;


        public bool IsBidAskShown
        {
            get { return isBidAskShown; }
            set { isBidAskShown = value; }
        }

        bool isPriceRangeShown;


        public bool IsPriceRangeShown
        {
            get { return isPriceRangeShown; }
            set { isPriceRangeShown = value; }
        }

        bool isGridShown;


        public bool IsGridShown
        {
            get { return isGridShown; }
            set { isGridShown = value; }
        }


        bool isRatiosShown;


        public bool IsRatiosShown
        {
            get { return isRatiosShown; }
            set { isRatiosShown = value; }
        }

        bool isFinancialsShown;


        public bool IsFinancialsShown
        {
            get { return isFinancialsShown; }
            set { isFinancialsShown = value; }
        }

        private bool isMarketDepthShown;


        public bool IsMarketDepthShown
        {
            get { return isMarketDepthShown; }
            set { isMarketDepthShown = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at the enum's zero value; ShowMarketDepth
        /// likewise starts false even though IsMarketDepthShown starts true.
        /// </summary>
        private Common.MarketDepth.MarketDepthType marketDepthType;


        public Common.MarketDepth.MarketDepthType MarketDepthType
        {
            get { return marketDepthType; }
            set { marketDepthType = value; }
        }

        private bool showMarketDepth;

        public bool ShowMarketDepth
        {
            get { return showMarketDepth; }
            set { showMarketDepth = value; }
        }

        /// <summary>
        /// Constructor, initialize default properties
        /// </summary>
        public clsDetailedQuoteProperties()
        {
            // Assigned to the field, so the setter's renaming does not run; its upper-case "ASK",
            // "BID" and depth names would not match the setter's mixed-case ones anyway.
            this.visibleColumns = new string[]
            {
				"SYMBOL",
				"ASK",
				"BID",
				"DEPTH.ASK.%",
				"DEPTH.BID.%",
				"LAST",
				"CHANGE",
				"CHANGEPT",
				"CHANGE.%",
				"CHANGE.START.%",
				Indicators.open,
				Indicators.high,
				Indicators.low,
				Indicators.close,
				"CHANGE.OPEN.%",
				"DESCRIPTION",
				"VOLUME",
				"AVG.VOL.QUOTE",
				"SECTOR",
				"ASK.#",
				"BID.#",
				"OLDCLOSE",
				"TIME",
				"MARKETCAP",
				"TRADING.%",
				"YR.RANGE",
				"YR.HIGH.DATE",
				"YR.LOW.DATE"
			};
            // Goes through the override, so it sets this class's windowGUID field.
            this.WindowGUID = "";
            this.AutoLink = AutoLinkColor.None;
            this.Title = "";
            this.Symbol = "";
			// IsExtraFieldsShown and IsFinancialIndicatorsExtraFieldsShown start false, and the
			// other panel flags start true.
			this.IsChartShown = true;
            this.NumberOfGridColumns = 2;
            this.IsExtraFieldsShown = false;
            this.IsNoteShown = true;
            this.IsBidAskShown = true;
            this.IsPriceRangeShown = true;
            this.IsRatiosShown = true;
            this.IsFinancialsShown = true;
            this.IsMarketDepthShown = true;
            this.IsGridShown = true;
            this.IsFinancialIndicatorsExtraFieldsShown = false;
            // Ten names, each also in the default visible list; the two arrays are separate, and
            // nothing here keeps them in step when either is replaced.
            this.EssentialColumns = new string[]
			{
				"SYMBOL",
				"BID",
				"ASK",
				"LAST",
				"CHANGE.%",
				"VOLUME",
				"SECTOR",
				"MARKETCAP",
				"TIME",
				"DESCRIPTION"
			};
        }
    }
}
